/*
 * Holds each player's item names and runs an item by reflection, invoking the private static
 * method named like the entry once its spaces are removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Items
{
    public static Dictionary<string, string[]> items = new()
    {
        { "Mushi", new string[]{ "Item1"} },
        { "Kabuto", new string[]{ "Item1"} }
    };
    public static void Use(string itemName)
    {
        string text = itemName.Replace(" ", "");
        typeof(Items).GetMethod(text, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
    }
    private static void Item1()
    {
        Debug.Log("a");
    }
}
