/*
 * Names a party member; the static players list sets turn order.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player
{
    public string playerName;
    public static List<Player> players = new();
}
