/*
 * Moves the player's 2D body on each physics step from the bound keys. Left or right sets a fixed
 * horizontal speed and flips the sprite, and up jumps only while the GroundCheck on groundCheck
 * reports contact.
 */
using UnityEngine;

public class Movements : MonoBehaviour
{

private Rigidbody2D rb; // référence le RIGIDBODY 2D

public GameObject groundCheck;

private Animator animator;
private SpriteRenderer spriteRenderer;


    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }


    void FixedUpdate()
    {
        Move();

    }

    private float xSpeed = 2f;
    private float ySpeed = 5f;

    public void Move(){

        if (Input.GetKey(Controls.right))
        {
            // Only the x speed is replaced, which keeps the vertical speed from gravity and jumps.
            rb.velocity = new Vector3(xSpeed, rb.velocity.y, 0);
            animator.SetBool("isWalking",true);
            spriteRenderer.flipX = false;
        }
        else if (Input.GetKey(Controls.left))
        {
            rb.velocity = new Vector3(-xSpeed, rb.velocity.y, 0);
            animator.SetBool("isWalking",true);
            spriteRenderer.flipX = true;
        }
        else
        {
            rb.velocity = new Vector3(0, rb.velocity.y, 0);
            animator.SetBool("isWalking",false);
        }

        if(Input.GetKey(Controls.up) && groundCheck.GetComponent<GroundCheck>().isGrounded == true ){
            rb.velocity = new Vector3(rb.velocity.x, ySpeed, 0);
        }

        // Clears the walk animation while airborne, overriding the value set above in the same
        // step.
        if(groundCheck.GetComponent<GroundCheck>().isGrounded == false){
            animator.SetBool("isWalking",false);
        }
       
    }
}
