/*
 * Checks the Fight scene by pressing keys through Game's frame loop and reading back the cursor
 * position, the list rows, which objects are shown and what the scripts print. Play follows a load
 * with one empty frame and each press with a released frame, so every press reads as a new key
 * down; Press also collects standard output, where Debug.Log writes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes through the example's own load and frame code.
/// </summary>
public static class Play
{
    /// <summary>
    /// Loads the scene, then a frame with no key held, so that keys of an earlier test are released.
    /// </summary>
    public static void Load(string sceneName)
    {
        Game.Load(sceneName);
        // Releases any key an earlier test left held.
        Game.Frame();
    }

    /// <summary>
    /// A frame with the keys held, then one without, so that the next press is a new one; returns what Debug.Log printed.
    /// </summary>
    public static string Press(params KeyCode[] keys)
    {
        var console = Console.Out;
        var output = new StringWriter();
        // Collects what the scripts log in both frames, plus any scene line EndFrame prints.
        Console.SetOut(output);
        try
        {
            Game.Frame(keys);
            Game.Frame();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}

public class FightSceneTests
{
    private static string Text(string name) => Game.Find(name).GetComponent<Text>().text;

    private static string[] Rows() => new[] { Text("Row1"), Text("Row2"), Text("Row3") };

    private static Vector3 CursorPosition() => Game.Find("Cursor").transform.position;

    private static bool Shown(string name) => Game.Find(name).activeSelf;

    /// <summary>
    /// Loading twice still gives two party members: the static party survives a load without being
    /// filled again.
    /// </summary>
    [Fact]
    public void LoadingFillsThePartyOnce()
    {
        Play.Load("Fight");
        Play.Load("Fight");
        Assert.Equal(new[] { "Mushi", "Kabuto" }, Player.players.Select(player => player.playerName));
        Assert.Equal("Mushi", Text("PlayerName"));
    }

    [Fact]
    public void ArrowsMoveTheCursorBetweenAttackAndItems()
    {
        Play.Load("Fight");
        Play.Press(KeyCode.RightArrow);
        // Precision 3 compares the values rounded to three decimals.
        Assert.Equal(0.18f, CursorPosition().x, 3);
        Play.Press(KeyCode.LeftArrow);
        Assert.Equal(-0.89f, CursorPosition().x, 3);
        Assert.Equal(-0.025f, CursorPosition().y, 3);
    }

    [Fact]
    public void AttackOpensTheSkillListAndTheCursorMovesByRow()
    {
        Play.Load("Fight");
        Play.Press(KeyCode.Return);
        Assert.False(Shown("FightMenu"));
        Assert.True(Shown("DropDown"));
        Assert.Equal(new[] { "Seduction", "Bondage", "Swarm of Hoplia Coerulea" }, Rows());
        // Opening the list puts the cursor on the top row.
        Assert.Equal(0.275f, CursorPosition().y, 3);
        Play.Press(KeyCode.DownArrow);
        Assert.Equal(0.08f, CursorPosition().y, 3);
    }

    [Fact]
    public void TheListScrollsAndShowsItsArrowsAtBothEnds()
    {
        Play.Load("Fight");
        Play.Press(KeyCode.Return);
        Play.Press(KeyCode.DownArrow);
        Play.Press(KeyCode.DownArrow);
        Assert.Equal(new[] { "Seduction", "Bondage", "Swarm of Hoplia Coerulea" }, Rows());
        Assert.False(Shown("UpArrow"));
        Assert.True(Shown("DownArrow"));
        Play.Press(KeyCode.DownArrow);
        // Past the bottom row the window scrolls by one, showing the up arrow and, at the end of
        // the list, hiding the down arrow.
        Play.Press(KeyCode.DownArrow);
        Assert.Equal(new[] { "Bondage", "Swarm of Hoplia Coerulea", "Belittling" }, Rows());
        Assert.Equal(-0.125f, CursorPosition().y, 3);
        Assert.True(Shown("UpArrow"));
        Assert.False(Shown("DownArrow"));
        Play.Press(KeyCode.UpArrow);
        // Moving up within the window changes no rows.
        Play.Press(KeyCode.UpArrow);
        Assert.Equal(new[] { "Bondage", "Swarm of Hoplia Coerulea", "Belittling" }, Rows());
        Assert.True(Shown("UpArrow"));
        Play.Press(KeyCode.UpArrow);
        Play.Press(KeyCode.UpArrow);
        Assert.Equal(new[] { "Seduction", "Bondage", "Swarm of Hoplia Coerulea" }, Rows());
        Assert.Equal(0.275f, CursorPosition().y, 3);
        Assert.False(Shown("UpArrow"));
        Assert.True(Shown("DownArrow"));
    }

    [Fact]
    public void UsingASkillPassesTheTurnUntilTheLastMember()
    {
        Play.Load("Fight");
        Play.Press(KeyCode.Return);
        Play.Press(KeyCode.DownArrow);
        // Three log lines in this order, then the turn passes to the second member with the menu
        // back.
        Assert.Equal(new[] { "Bondage", "Void Bondage()", "b" }, Play.Press(KeyCode.Return).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        Assert.Equal("Kabuto", Text("PlayerName"));
        Assert.True(Shown("FightMenu"));
        Play.Press(KeyCode.Return);
        // The last member keeps the turn and the open list after using a skill.
        Assert.Contains("Knife throw", Play.Press(KeyCode.Return));
        Assert.Equal("Kabuto", Text("PlayerName"));
        Assert.True(Shown("DropDown"));
    }

    [Fact]
    public void ItemsOpenAndAreUsedForEachMember()
    {
        Play.Load("Fight");
        foreach (var member in new[] { "Mushi", "Kabuto" })
        {
            // Checked at the top of each pass, so the second pass proves that using an item passed
            // the turn.
            Assert.Equal(member, Text("PlayerName"));
            Play.Press(KeyCode.RightArrow);
            Play.Press(KeyCode.Return);
            Assert.Equal(new[] { "Item1", "", "" }, Rows());
            Assert.Equal("a", Play.Press(KeyCode.Return).Trim());
        }
    }

    [Fact]
    public void BackspaceGoesBackToTheMenuOnAttack()
    {
        Play.Load("Fight");
        Play.Press(KeyCode.RightArrow);
        Play.Press(KeyCode.Return);
        Play.Press(KeyCode.Backspace);
        Assert.True(Shown("FightMenu"));
        Assert.False(Shown("DropDown"));
        // Backspace puts the cursor back on Attack.
        Assert.Equal(-0.89f, CursorPosition().x, 3);
        Play.Press(KeyCode.Return);
        Assert.Equal("Seduction", Rows()[0]);
    }

    [Fact]
    public void RebindingAControlChangesTheKeyTheScriptsRead()
    {
        try
        {
            // Space now both confirms and walks right, so Return no longer opens the list.
            Controls.validate = KeyCode.Space;
            Controls.right = KeyCode.Space;
            Play.Load("Fight");
            Play.Press(KeyCode.Return);
            Assert.True(Shown("FightMenu"));
            Play.Press(KeyCode.Space);
            Assert.True(Shown("DropDown"));
            Play.Load("Market");
            Game.Frame(KeyCode.Space);
            Assert.Equal(2, Game.Find("Player").GetComponent<Rigidbody2D>().velocity.x);
        }
        finally
        {
            // Controls is static, and later tests need the default keys back.
            Controls.validate = KeyCode.Return;
            Controls.right = KeyCode.RightArrow;
        }
    }
}
