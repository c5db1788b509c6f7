/*
 * While the player is within this trigger, checks line of sight and sends Spotted to the player
 * when nothing blocks it.
 */
using UnityEngine;

public class seeplayer : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            RaycastHit2D hit = Physics2D.Linecast(gameObject.transform.position, other.transform.position);
            Debug.DrawLine(gameObject.transform.position, other.transform.position);

            // Seen only when the first collider on the line is the player.
            if (hit && hit.collider.gameObject.CompareTag("Player"))
            {
                other.SendMessage("Spotted");
                Debug.Log("Spotted Player");
            }
            else if (hit)
            {
                Debug.Log("We hit "+hit.collider.gameObject.name);
            }
        }
    }
}
