using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    void Awake()
    {
        // Only fills the party when it is empty, so reloading the scene adds no duplicates.
        if (Player.players.Count == 0)
        {
            var player1 = new Player();
            // These names are keys into Skills.skills and Items.items.
            player1.playerName = "Mushi";
            var player2 = new Player();
            player2.playerName = "Kabuto";
            Player.players.Add(player1);
            Player.players.Add(player2);
        }
           
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
