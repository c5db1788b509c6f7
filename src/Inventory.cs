using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public List<string> items;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Exact, case-sensitive string match; the key is not removed when used.
    /// </summary>
    public bool FindKey(string key)
    {
        if (items.Contains(key))
        {
            return true;
        }

        return false;
    }
}
