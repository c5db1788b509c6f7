using UnityEngine;

public class Interactablehylly : MonoBehaviour
{
    public string ItemName;
    public bool Destroyable;
    public bool Locked;
    public string Key;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Clears the lock, tells a parent LockForDoor to enable its door, then removes the lock
    /// object.
    /// </summary>
    void Unlock() 
    {
        Locked = false;
        SendMessageUpwards("EnableUsage");
        Destroy(gameObject);
    }
}
