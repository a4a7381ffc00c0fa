using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public GameObject player; // cordonée x,y du joueur

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the camera at z -10 so the sprites at z 0 stay in front of it.
        transform.position = player.transform.position + new Vector3(0,0,-10);
    }
}
