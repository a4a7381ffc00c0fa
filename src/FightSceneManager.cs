/*
 * Switches between the fight menu panel and the dropdown panel, hiding one as it shows the other.
 */
using UnityEngine;

public class FightSceneManager : MonoBehaviour
{
    public static string[] foe;
    public GameObject fightMenu;
    public GameObject dropDown;

    public void ShowDropdown()
    {
        fightMenu.SetActive(false);
        dropDown.SetActive(true);
    }
    public void backToFightMenu()
    {
        dropDown.SetActive(false);
        fightMenu.SetActive(true);
    }
}
