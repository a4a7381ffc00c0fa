/*
 * Maps each player name to their skill names and runs a skill by reflection. Use removes the
 * spaces from the name, so "Knife throw" finds Knifethrow, then invokes that private static method
 * with no arguments.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skills
{
    public static Dictionary<string, string[]> skills = new()
    {
        { "Mushi", new string[]{ "Seduction", "Bondage", "Swarm of Hoplia Coerulea", "Belittling"} },
        { "Kabuto", new string[]{ "Knife throw", "Knock out", "Shoots", "Firecracker"} }
    };
    public static void Use(string skillName)
    {
        Debug.Log(skillName);
        string text = skillName.Replace(" ", "");
        var method = typeof(Skills).GetMethod(text, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        // Logs the MethodInfo found, which is null when no method matches the stripped name.
        Debug.Log(method);
        method.Invoke(null, null);
    }
    private static void Seduction()
    {
        Debug.Log("a");
    }
    private static void Bondage()
    {
        Debug.Log("b");
    }
    private static void SwarmofHopliaCoerulea()
    {
        Debug.Log("c");
    }
    private static void Belittling()
    {
        Debug.Log("d");
    }
    private static void Knifethrow()
    {
        Debug.Log("e");
    }
    private static void Knockout()
    {
        Debug.Log("f");
    }
    private static void Shoots()
    {
        Debug.Log("g");
    }
    private static void Firecracker()
    {
        Debug.Log("h");
    }
}
