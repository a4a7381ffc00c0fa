using UnityEngine;

/// <summary>
/// Key bindings are static, so every script that reads them (menu cursor, movement) sees a
/// rebinding at once.
/// </summary>
public class Controls: MonoBehaviour
{
    // KeyBinding
    public static KeyCode right = KeyCode.RightArrow;
    public static KeyCode left = KeyCode.LeftArrow;
    public static KeyCode up = KeyCode.UpArrow;
    public static KeyCode down = KeyCode.DownArrow;
    public static KeyCode validate = KeyCode.Return;
    public static KeyCode cancel = KeyCode.Backspace;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
