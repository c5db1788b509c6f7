/*
 * When the player enters, sends the assigned player a teleport message: rightward if up is set,
 * leftward otherwise, 29 units if OneToTwo, else 26.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour
{
    public bool up;
    public bool OneToTwo;
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            if (up)
            {
                if (OneToTwo)
                {
                    // The message goes to the player field, not the collider, so that field must
                    // be assigned.
                    player.SendMessage("TeleportUpBig");
                }
                else
                    player.SendMessage("TeleportUp");
            }
            else
            {
                if (OneToTwo)
                {
                    player.SendMessage("TeleportDownBig");
                }
                else
                    player.SendMessage("TeleportDown");
            }
                

        }
    }
}
