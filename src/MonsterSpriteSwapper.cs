/*
 * Alternates walk sprites on a countdown unless halted; Halt and Proceed messages switch idling,
 * with Halt showing the idle sprite.
 */
using UnityEngine;

public class MonsterSpriteSwapper : MonoBehaviour
{
    public bool idling = false;
    public SpriteRenderer spriterenderer;
    public float StepTime;
    public float TimeToStep;
    public Sprite idle;
    public Sprite walk1;
    public Sprite walk2;
    // Start is called before the first frame update
    void Start()
    {
        spriterenderer = gameObject.GetComponent<SpriteRenderer>();
        StepTime = TimeToStep;
    }

    // Update is called once per frame
    void Update()
    {
        if (idling == false)
        {

            // StepTime counts down from TimeToStep to below minus TimeToStep; walk2 shows while
            // positive, walk1 afterwards, so TimeToStep 0.5 gives half a second of each.
            StepTime += -Time.deltaTime;
            if (StepTime == 0 || StepTime < 0)
            {
                if (spriterenderer.sprite == walk2)
                {
                        spriterenderer.sprite = walk1;
                }         
            }
            else
            {
                spriterenderer.sprite = walk2;
            }
            if (StepTime < -1*TimeToStep)
                StepTime = TimeToStep;

        }
    }

    void Halt()
    {
        idling = true;
        spriterenderer.sprite = idle;
        // Resets the countdown so walking resumes with walk2.
        StepTime = TimeToStep;
    }

    void Proceed()
    {
        idling = false;
    }

}
