using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            // The second check reads the scene active during this frame, since LoadScene only
            // switches scenes once the frame ends, so only one branch loads.
            if (SceneManager.GetActiveScene().name == "Market")
            {
                SceneManager.LoadScene("Fight"); // on part de la scène active pour aller vers la scene qu'on met en paramètre
            }
            if (SceneManager.GetActiveScene().name == "Fight")
            {
                SceneManager.LoadScene("Market");
            }
        }
    }
}
