/*
 * Points the up axis along the Rigidbody2D velocity, keeping the last heading while still.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{

    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (rb.velocity != Vector2.zero)
        {
            transform.up = rb.velocity;
        }
    }
}
