using UnityEngine;

public class GroundCheck : MonoBehaviour
{

 public bool isGrounded;

 private void OnTriggerStay2D(Collider2D collision){
    
    // Any other collider staying in the trigger sets this false, even while a platform is also
    // touched.
    isGrounded = collision != null && collision.gameObject.layer == LayerMask.NameToLayer("Platform");
    
 }

 //quand tu sort ON TRIGGER STAY CA MARCHE PAS TOUJOURS (LE BOOLEEN EST SOUVENT EN TRUE)
private void OnTriggerExit2D(Collider2D collision){
    
    isGrounded = false;
    
 }

}
