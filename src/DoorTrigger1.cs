/*
 * While the player stays in this trigger, asks a parent Door to swing each physics step, one way
 * or the other by TriggerTwo.
 */
using UnityEngine;

public class DoorTrigger1 : MonoBehaviour
{
    public bool TriggerTwo = false;

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            if(TriggerTwo == false)
            {
                SendMessageUpwards("Trigger1");
            }
            else
            {
                SendMessageUpwards("Trigger2");
            }
        }
    }
}
