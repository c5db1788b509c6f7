/*
 * Remembers the last entered "Interactable" trigger and, on E or Space, adds it to the Inventory,
 * unlocks it if the key item is held, or sends it Action.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    public GameObject CIO = null;
    public Interactablehylly IH = null;
    public Inventory inventory;

    // Start is called before the first frame update
    void Start()
    {
        inventory = GetComponent<Inventory>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Interactable"))
        {
            CIO = other.gameObject;
            IH = CIO.GetComponent<Interactablehylly>();
        }
            
    }
    void OnTriggerExit2D(Collider2D other)
    {
        // Only clears when leaving the tracked object, so exiting some other trigger keeps the
        // current target.
        if (other.gameObject == CIO)
        { 
            CIO = null;
            IH = null;
        }

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && CIO != null || (CIO != null && Input.GetKeyDown(KeyCode.Space)))
        {
            if (IH.Destroyable) {
                inventory.items.Add(IH.ItemName);
                Destroy(CIO);
            }
            else if(IH.Locked)
            {
                if (inventory.FindKey(IH.Key))
                {
                    CIO.SendMessage("Unlock");
                }
            }
            else
            {
                CIO.SendMessage("Action");
            }
            // Forgets the target after every attempt, even a failed unlock; it must be re-entered
            // to try again.
            CIO = null;
            IH = null;
        }
    }
}
