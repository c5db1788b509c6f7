/*
 * Chooses the player's sprite each frame: a two-frame walk loop while moving, a timed action
 * sprite after E or Space, else idle, all driven by one shared AnimationTimer.
 */
using UnityEngine;
using UnityEngine.UI;

public class spritechange : MonoBehaviour
{
    public Sprite spriteidle;
    public Sprite spritewalk1;
    public Sprite spritewalk2;
    public Sprite spriteaction;

    public float AnimationTimer;

    public float WalkingAnimationDuration = 0.5f;
    public float ActionAnimationDuration = 0.25f;

    SpriteRenderer spriteRenderer;

    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = spriteidle;
        rb = GetComponent<Rigidbody2D>();
    }

    public bool ActionOn = false;

    // Update is called once per frame
    void Update()
    {
        bool ActionPress = Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.E);

        // Action wins over walking once pressed or running.
        if (rb.velocity.magnitude > 0.0f && ActionOn == false && ActionPress == false)
        {
            Walking();
        }
        else if(ActionOn | ActionPress)
        {
            Action();
        }
        else
        {
            spriteRenderer.sprite = spriteidle;
            AnimationTimer = 0.0f;
        }

        AnimationTimer += Time.deltaTime;
    }

    void Walking()
    {
        // With duration 0.5, walk1 shows for 0 to 0.5 seconds, walk2 to 1.0, then the timer
        // resets.
        if(AnimationTimer < WalkingAnimationDuration)
        {
            spriteRenderer.sprite = spritewalk1;
        }
        else if(AnimationTimer < WalkingAnimationDuration * 2)
        {
            spriteRenderer.sprite = spritewalk2;
        }
        else
        {
            AnimationTimer = 0.0f;
        }
    }

    void Action()
    {
        // A fresh action restarts the timer; a press during an ongoing action does not extend it.
        if(ActionOn == false)
        {
            ActionOn = true;
            AnimationTimer = 0.0f;
        }
        

        if (AnimationTimer < ActionAnimationDuration)
        {
            spriteRenderer.sprite = spriteaction;
        }
        else
        {
            // After 0.25 seconds the action ends; the sprite stays until the next frame picks walk
            // or idle.
            ActionOn = false;
            AnimationTimer = 0.0f;
        }
    }

}
