/*
 * Runs the game's scripts without the editor: it builds the Fight or Market objects in code, keeps
 * them in one list and drives each frame by setting the held keys, sending FixedUpdate, stepping
 * the player's physics and sending Update. A load asked for during a frame is applied at that
 * frame's end, when the list is replaced and its objects get Awake and then Start. Main turns each
 * input line of key names into one frame and prints the scene's state after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts: builds the scenes' objects in code, sends the scripts
/// their messages frame by frame, and runs the little physics the Market scene needs.
/// </summary>
public static class Game
{
    /// <summary>
    /// Each Frame is one step of this length, so gravity takes 9.81 × 0.02 = 0.1962 off the
    /// vertical velocity per frame.
    /// </summary>
    public const float fixedDeltaTime = 0.02f;
    public const float gravity = -9.81f;

    public static List<GameObject> scene = new();
    /// <summary>
    /// Whether the feet were on the platform after the last step, so OnTriggerExit2D goes out only
    /// on the step they leave it.
    /// </summary>
    private static bool feetOnPlatform;

    public static GameObject Find(string name)
    {
        return scene.Find(gameObject => gameObject.name == name);
    }

    public static void Load(string sceneName)
    {
        // The load is only queued here; EndFrame applies it at once, so the scene is built and has
        // had Awake and Start when Load returns.
        SceneManager.LoadScene(sceneName);
        EndFrame();
    }

    /// <summary>
    /// One frame with these keys held: FixedUpdate, the physics step, Update, then a scene load asked for.
    /// </summary>
    public static void Frame(params KeyCode[] keys)
    {
        // Set before any script runs, so GetKeyDown in this frame compares with the keys of the
        // previous frame.
        Input.HoldKeys(keys);
        Send("FixedUpdate");
        var player = Find("Player");
        if (player != null)
        {
            // After FixedUpdate so a velocity set there is integrated in the same frame, and
            // before Update so Update sees the new position.
            Physics(player);
        }
        Send("Update");
        EndFrame();
    }

    private static void Send(string message)
    {
        // Active objects are picked before any call: one activated during this pass waits for the
        // next message, and one deactivated during it still gets this one.
        foreach (var gameObject in scene.Where(gameObject => gameObject.activeSelf).ToList())
        {
            gameObject.SendMessage(message);
        }
    }

    private static void EndFrame()
    {
        var sceneName = SceneManager.ApplyPendingLoad();
        if (sceneName == null)
        {
            return;
        }
        Console.WriteLine("scene: " + sceneName);
        scene = new();
        if (sceneName == "Fight")
        {
            BuildFight();
        }
        else if (sceneName == "Market")
        {
            BuildMarket();
        }
        // Every object gets Awake before any gets Start, each in the order it was added.
        Send("Awake");
        Send("Start");
    }

    private static GameObject Add(string name)
    {
        var gameObject = new GameObject(name);
        scene.Add(gameObject);
        return gameObject;
    }

    private static void BuildFight()
    {
        Add("PlayerManager").AddComponent<PlayerManager>();
        var fightMenu = Add("FightMenu");
        var dropDown = Add("DropDown");
        dropDown.SetActive(false);
        var rows = new[] { Add("Row1"), Add("Row2"), Add("Row3") };
        var arrows = new[] { Add("UpArrow"), Add("DownArrow") };
        foreach (var arrow in arrows)
        {
            arrow.SetActive(false);
        }
        var fightSceneManager = Add("FightSceneManager").AddComponent<FightSceneManager>();
        fightSceneManager.fightMenu = fightMenu;
        fightSceneManager.dropDown = dropDown;
        var cursor = Add("Cursor").AddComponent<Cursor>();
        // The scene places the cursor on Attack, where Cursor.Start's layout puts it.
        cursor.transform.position = new Vector3(-0.89f, -0.025f, 0);
        cursor.fightSceneManager = fightSceneManager;
        cursor.dropDownTexts = rows.Select(row => row.AddComponent<Text>()).ToArray();
        cursor.dropDownArrows = arrows;
        cursor.playerName = Add("PlayerName").AddComponent<Text>();
        Add("SceneChanger").AddComponent<SceneChanger>();
    }

    private static void BuildMarket()
    {
        // Lets NameToLayer("Platform") return 8, the layer given to the platform below.
        LayerMask.NameLayer(8, "Platform");
        var player = Add("Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        var feet = Add("GroundCheck");
        feet.AddComponent<GroundCheck>();
        feet.AddComponent<Collider2D>();
        player.AddComponent<Movements>().groundCheck = feet;
        var platform = Add("Platform");
        platform.layer = 8;
        platform.AddComponent<Collider2D>();
        Add("Camera").AddComponent<FollowPlayer>().player = player;
        Add("SceneChanger").AddComponent<SceneChanger>();
        // Reset with the new scene so no exit comes from the last Market's state; on the first
        // step the player, starting at y = 0, falls to y = −0.0039, is put back on 0 and its feet
        // get OnTriggerStay2D.
        feetOnPlatform = false;
    }

    /// <summary>
    /// Gravity and the player's velocity over one fixed step; the platform is the floor at y = 0,
    /// and the feet get the trigger messages of standing on it and leaving it.
    /// </summary>
    private static void Physics(GameObject player)
    {
        var body = player.GetComponent<Rigidbody2D>();
        // Velocity changes before position, so the move uses the new value: a jump velocity of 5
        // becomes 4.8038 and the player rises 0.0961.
        body.velocity.y += gravity * fixedDeltaTime;
        var position = player.transform.position + new Vector3(body.velocity.x * fixedDeltaTime, body.velocity.y * fixedDeltaTime, 0);
        var wasOnPlatform = feetOnPlatform;
        // An endless floor at y = 0: any position at or below it is put back on it with the fall
        // stopped.
        feetOnPlatform = position.y <= 0;
        if (feetOnPlatform)
        {
            position.y = 0;
            body.velocity.y = 0;
        }
        player.transform.position = position;
        var feet = Find("GroundCheck");
        var platform = Find("Platform").GetComponent<Collider2D>();
        // Stay is sent on every step on the floor, Exit only on the step of leaving it; no Enter
        // is sent.
        if (feetOnPlatform)
        {
            feet.SendMessage("OnTriggerStay2D", platform);
        }
        else if (wasOnPlatform)
        {
            feet.SendMessage("OnTriggerExit2D", platform);
        }
    }

    public static string Show()
    {
        if (SceneManager.GetActiveScene().name == "Fight")
        {
            var rows = new[] { "Row1", "Row2", "Row3" }.Select(row => Find(row).GetComponent<Text>().text);
            var list = Find("DropDown").activeSelf;
            return Find("PlayerName").GetComponent<Text>().text
                + " | cursor " + (Vector2)Find("Cursor").transform.position
                + (Find("FightMenu").activeSelf ? " | menu" : "")
                + (list ? " | list" : "")
                + " | rows: " + string.Join(", ", rows)
                // The arrows are inside the list, so they show only with it.
                + (list && Find("UpArrow").activeSelf ? " | up arrow" : "")
                + (list && Find("DownArrow").activeSelf ? " | down arrow" : "");
        }
        var player = Find("Player");
        return "player " + (Vector2)player.transform.position
            + " | velocity " + player.GetComponent<Rigidbody2D>().velocity
            + " | isWalking " + player.GetComponent<Animator>().GetBool("isWalking")
            + " | flipX " + player.GetComponent<SpriteRenderer>().flipX
            + " | isGrounded " + Find("GroundCheck").GetComponent<GroundCheck>().isGrounded
            + " | camera " + Find("Camera").transform.position;
    }

    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "Market");
        Console.WriteLine(Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var keys = new List<KeyCode>();
            foreach (var name in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // TryParse is case sensitive and also accepts numbers such as 99; IsDefined
                // rejects those outside the enum.
                if (Enum.TryParse(name, out KeyCode key) && Enum.IsDefined(key))
                {
                    keys.Add(key);
                }
                else
                {
                    Console.WriteLine("no such key: " + name);
                }
            }
            Frame(keys.ToArray());
            Console.WriteLine(Show());
        }
    }
}
