/*
 * Moves the player from axis input through the Rigidbody2D, counts the shared static run time and
 * shows it, and answers teleport and Spotted messages sent by other objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
    public float speed = 1.0f;

    public static float Timer;
    public Text TimerText;

    public Rigidbody2D rb2d;

    public Vector2 Velocity;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        // Static so Menu can read it after a scene change; reset here at each level start.
        Timer = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        Velocity = rb2d.velocity;

        Movement();

        Timer += Time.deltaTime;

        TimerText.text = "Time: " + Utility.TimeToString(Timer);
    }

    void Movement()
    {

        Vector2 dir = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));

        // Caps diagonal input at length 1, so moving diagonally is no faster than straight.
        if (dir.magnitude > 1f)
        {
            dir.Normalize();
        }

        rb2d.velocity = dir * speed;

    }

    void TeleportUpBig()
    {
        transform.Translate(Vector3.right * 29.0f, Space.World);
    }

    void TeleportDownBig()
    {
        transform.Translate(Vector3.left * 29.0f, Space.World);
    }

    void TeleportUp()
    {
        transform.Translate(Vector3.right * 26.0f, Space.World);
    }

    void TeleportDown()
    {
        transform.Translate(Vector3.left * 26.0f, Space.World);
    }

    void Spotted()
    {
        // Being seen loads build index 2.
        SceneManager.LoadScene(2);
    }
}
