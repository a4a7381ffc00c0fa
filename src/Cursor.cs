/*
 * Drives the fight-menu cursor as a state machine held in the static state field. In MENU, left
 * and right move it between Attack and Items, and validate loads the current player's skill or
 * item names into a three-row scrolling list. In ATTACK or ITEMS, up and down walk that list, and
 * validate runs the chosen entry through Skills.Use or Items.Use before passing the turn.
 * FightSceneManager swaps the visible panel at each transition.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Cursor : MonoBehaviour
{
    public enum State
    {
        MENU = 0,
        ATTACK = 1,
        ITEMS = 2
    }
    public static State state;


    public static GameObject options;
    /// <summary>
    /// Maps each cursor spot name to its world position; position always holds one of these keys,
    /// and each Dropdown name ends in its row digit 1 to 3.
    /// </summary>
    private Dictionary<string, Vector2> positions = new();
    private string position;

    public FightSceneManager fightSceneManager;

    private string[] dropDownContent;
    private int dropDownIndex;
    public Text[] dropDownTexts;
    public GameObject[] dropDownArrows;

    public Text playerName;
    /// <summary>
    /// Index into Player.players of the player whose turn it is; only Dropdown advances it.
    /// </summary>
    private int playerIndex = 0;

    // Start is called before the first frame update
    void Start()
    {
        position = "Attack";
        // Needs Player.players to already hold an entry, which PlayerManager.Awake fills.
        playerName.text = Player.players[playerIndex].playerName;
        state = State.MENU;
        positions.Add("Attack", new Vector2(-0.89f, -0.025f));
        positions.Add("Items", new Vector2(0.18f, -0.025f));
        positions.Add("Dropdown1", new Vector2(-0.887f, 0.275f));
        positions.Add("Dropdown2", new Vector2(-0.887f, 0.08f));
        positions.Add("Dropdown3", new Vector2(-0.887f, -0.125f));
    }

    // Update is called once per frame
    void Update()
    {
        if (state == State.MENU)
        {
            Menu();
            return;
        }
        if (state == State.ATTACK || state == State.ITEMS)
        {
            Dropdown();
        }
    }
    private void Menu()
    {
        if (Input.GetKeyDown(Controls.right))
        {
            position = "Items";
            transform.position = positions[position];
        }
        if (Input.GetKeyDown(Controls.left))
        {
            position = "Attack";
            transform.position = positions[position];
        }
        if (Input.GetKeyDown(Controls.validate))
        {
            if (position == "Attack")
            {
                dropDownContent = Skills.skills[playerName.text];
                state = State.ATTACK;
            }
            else if (position == "Items")
            {
                dropDownContent = Items.items[playerName.text];
                state = State.ITEMS;
            }
            // Fills the three visible rows and blanks rows past the end of a short list; for
            // example, a one-item list leaves rows 2 and 3 empty.
            if (dropDownContent.Length != 0)
            {
                dropDownTexts[0].text = dropDownContent[0];
            }
            else { dropDownTexts[0].text = ""; }
            if (dropDownContent.Length > 1)
            {
                dropDownTexts[1].text = dropDownContent[1];
            }
            else { dropDownTexts[1].text = ""; }
            if (dropDownContent.Length > 2)
            {
                dropDownTexts[2].text = dropDownContent[2];
            }
            else { dropDownTexts[2].text = ""; }
            dropDownIndex = 0;
            fightSceneManager.ShowDropdown();
            position = "Dropdown1";
            transform.position = positions[position];
        }
    }
    private void Dropdown()
    {
        if (Input.GetKeyDown(Controls.up) && dropDownIndex > 0)
        {
            dropDownIndex--;
            // On the top row the cursor stays put and the window scrolls, so the rows show entries
            // dropDownIndex to dropDownIndex+2.
            if (position == "Dropdown1")
            {
                dropDownTexts[0].text = dropDownContent[dropDownIndex];
                dropDownTexts[1].text = dropDownContent[dropDownIndex + 1];
                dropDownTexts[2].text = dropDownContent[dropDownIndex + 2];
            }
            else
            {
                // Subtracting 48 turns the last character's digit into its number, so Dropdown2
                // gives 2-1 = 1 and the cursor moves to Dropdown1.
                position = "Dropdown" + (position[position.Length - 1] - 48 - 1).ToString();
                transform.position = positions[position];
            }
        }
        if (Input.GetKeyDown(Controls.down) && dropDownIndex < dropDownContent.Length - 1)
        {
            dropDownIndex++;
            if (position == "Dropdown3")
            {
                dropDownTexts[0].text = dropDownContent[dropDownIndex - 2];
                dropDownTexts[1].text = dropDownContent[dropDownIndex - 1];
                dropDownTexts[2].text = dropDownContent[dropDownIndex];
            }
            else
            {
                position = "Dropdown" + (position[position.Length - 1] - 48 + 1).ToString();
                transform.position = positions[position];
            }
        }
        // dropDownIndex minus (row-1) is the entry on the top row. For example, with 4 skills and
        // index 3 on row 3 this gives 1, so the up arrow shows, and since 1 is not below 4-3 the
        // down arrow hides.
        if (dropDownIndex - (position[position.Length - 1] - 48 - 1) > 0)
        {
            dropDownArrows[0].SetActive(true);
        }
        else { dropDownArrows[0].SetActive(false); }
        if (dropDownIndex - (position[position.Length - 1] - 48 - 1) < dropDownContent.Length - 3)
        {
            dropDownArrows[1].SetActive(true);
        }
        else { dropDownArrows[1].SetActive(false); }
        if (Input.GetKeyDown(Controls.validate))
        {
            if (state == State.ATTACK)
            {
                Skills.Use(dropDownContent[dropDownIndex]);
            }
            if (state == State.ITEMS)
            {
                Items.Use(dropDownContent[dropDownIndex]);
            }
            // The turn passes on only while a later player exists; playerIndex is never reset
            // here.
            if (playerIndex < Player.players.Count-1)
            {
                playerIndex++;
                playerName.text = Player.players[playerIndex].playerName;
                backToMenu();
            }
        }
        if (Input.GetKey(Controls.cancel))
        {
            backToMenu();
        }
    }
    private void backToMenu()
    {
        fightSceneManager.backToFightMenu();
        position = "Attack";
        transform.position = positions[position];
        state = State.MENU;
    }
}
