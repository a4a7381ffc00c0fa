/*
 * Checks the Market scene by running frames and reading the player's velocity, walking flag,
 * facing, grounded feet and the camera; after Play.Load the player already stands on the platform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MarketSceneTests
{
    private static Rigidbody2D Body() => Game.Find("Player").GetComponent<Rigidbody2D>();

    private static bool Walking() => Game.Find("Player").GetComponent<Animator>().GetBool("isWalking");

    private static bool Grounded() => Game.Find("GroundCheck").GetComponent<GroundCheck>().isGrounded;

    [Fact]
    public void ArrowsWalkTheirWayAndNoKeyStops()
    {
        Play.Load("Market");
        Game.Frame(KeyCode.RightArrow);
        Assert.Equal(2, Body().velocity.x);
        Assert.True(Walking());
        Assert.False(Game.Find("Player").GetComponent<SpriteRenderer>().flipX);
        Game.Frame(KeyCode.LeftArrow);
        Assert.Equal(-2, Body().velocity.x);
        Assert.True(Game.Find("Player").GetComponent<SpriteRenderer>().flipX);
        Game.Frame();
        Assert.Equal(0, Body().velocity.x);
        Assert.False(Walking());
    }

    [Fact]
    public void UpArrowJumpsAndThePlayerLandsOnThePlatform()
    {
        Play.Load("Market");
        Assert.True(Grounded());
        Game.Frame(KeyCode.UpArrow);
        // The jump sets 5 in FixedUpdate, then one gravity step follows: 5 − 0.1962 = 4.8038;
        // leaving the floor sent Exit, so the feet are not grounded.
        Assert.Equal(5 + Game.gravity * Game.fixedDeltaTime, Body().velocity.y, 3);
        Assert.False(Grounded());
        // Bounded so a missed landing fails rather than hangs; the jump lasts about 2 × 5 / 9.81 ≈
        // 1.02 s, near 51 frames.
        for (var frame = 0; frame < 100 && !Grounded(); frame++)
        {
            Game.Frame();
        }
        Assert.True(Grounded());
        Assert.Equal(0, Game.Find("Player").transform.position.y);
    }

    [Fact]
    public void InTheAirUpArrowDoesNotJumpAndWalkingKeepsTheFall()
    {
        Play.Load("Market");
        Game.Frame(KeyCode.UpArrow);
        Game.Frame();
        Game.Frame(KeyCode.UpArrow, KeyCode.RightArrow);
        // Three gravity steps and no second jump: 5 − 3 × 0.1962 = 4.4114; walking speed applies
        // in the air while the walking flag stays off.
        Assert.Equal(5 + 3 * Game.gravity * Game.fixedDeltaTime, Body().velocity.y, 3);
        Assert.Equal(2, Body().velocity.x);
        Assert.False(Walking());
    }

    [Fact]
    public void AColliderOnAnotherLayerLeavesGroundedAsItIs()
    {
        Play.Load("Market");
        var feet = Game.Find("GroundCheck");
        // Made outside Game's scene, on the default layer 0 rather than the platform's 8.
        var wall = new GameObject("Wall").AddComponent<Collider2D>();
        feet.SendMessage("OnTriggerStay2D", wall);
        Assert.True(Grounded());
        Game.Frame(KeyCode.UpArrow);
        Assert.True(Body().velocity.y > 4);
        feet.SendMessage("OnTriggerStay2D", wall);
        Assert.False(Grounded());
    }

    [Fact]
    public void TheCameraFollowsThePlayer()
    {
        Play.Load("Market");
        Game.Frame(KeyCode.RightArrow, KeyCode.UpArrow);
        var player = Game.Find("Player").transform.position;
        var camera = Game.Find("Camera").transform.position;
        // Followed while off the floor, with z kept at −10.
        Assert.Equal((player.x, player.y, -10f), (camera.x, camera.y, camera.z));
        Assert.True(player.y > 0);
    }

    [Fact]
    public void FSwitchesTheSceneOncePerPress()
    {
        Play.Load("Market");
        Game.Frame(KeyCode.F);
        Assert.Equal("Fight", SceneManager.GetActiveScene().name);
        Assert.NotNull(Game.Find("Cursor"));
        // Still holding F is no new press, so the scene stays; after a frame without F, the press
        // switches back.
        Game.Frame(KeyCode.F);
        Assert.Equal("Fight", SceneManager.GetActiveScene().name);
        Game.Frame();
        Game.Frame(KeyCode.F);
        Assert.Equal("Market", SceneManager.GetActiveScene().name);
        Assert.NotNull(Game.Find("Player"));
    }
}
