using UnityEngine;

public class LockForDoor : MonoBehaviour
{
    public bool locked = false;
    public Door door;
    // Start is called before the first frame update
    void Start()
    {
        door = GetComponent<Door>();
        if(locked)
        {
            // Disabling Door stops its Update: trigger messages still set its target, but it does not
            // swing until EnableUsage.
            door.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void EnableUsage()
    {
        locked = false;
        door.enabled = true;
    }

}
