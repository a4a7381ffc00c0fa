using UnityEngine;

public class GroundCheck : MonoBehaviour
{

 public bool isGrounded;

 private void OnTriggerStay2D(Collider2D collision){
    
    isGrounded |= collision != null && collision.gameObject.layer == LayerMask.NameToLayer("Platform");
    
 }

 //quand tu sort ON TRIGGER STAY CA MARCHE PAS TOUJOURS (LE BOOLEEN EST SOUVENT EN TRUE)
private void OnTriggerExit2D(Collider2D collision){
    
    isGrounded = false;
    
 }

}
