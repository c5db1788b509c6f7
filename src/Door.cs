/*
 * Swings the door about z toward a target angle set by Trigger1 and Trigger2 messages, and returns
 * it to its rest angle after it has stayed open longer than OpenTime.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public float DefaultRotation;
    public float CurrentRotation;
    public float TargetRotation;
    public float Speed = 360.0f * 2;

    public float OpenTime = 1.0f;
    public float OpenTimer = 0.0f;

    void Start()
    {
        TargetRotation = CurrentRotation = DefaultRotation = transform.eulerAngles.z;
    }

    void Update()
    {
        if(CurrentRotation != TargetRotation)
        {
            // Sign of the gap times a step clamped to the gap, so the angle lands exactly on the
            // target, not past it.
            CurrentRotation += (TargetRotation - CurrentRotation) / Mathf.Abs(TargetRotation - CurrentRotation) * Mathf.Clamp(Speed * Time.deltaTime, -Mathf.Abs(TargetRotation - CurrentRotation), Mathf.Abs(TargetRotation - CurrentRotation));
        }

        transform.eulerAngles = new Vector3(0, 0, CurrentRotation);

        if (CurrentRotation == TargetRotation && TargetRotation != DefaultRotation)
        {
            OpenTimer += Time.deltaTime;

            if(OpenTimer > OpenTime)
            {
                OpenTimer = 0.0f;
                TargetRotation = DefaultRotation;
            }
        }
    }

    void Trigger1()
    {
        // Clamp keeps the target within 90 degrees of rest, so repeated triggers cannot open it
        // further.
        TargetRotation -= 90.0f;
        TargetRotation = Mathf.Clamp(TargetRotation, DefaultRotation - 90.0f, DefaultRotation + 90.0f);
    }

    void Trigger2()
    {
        if(TargetRotation != DefaultRotation)
        {
            TargetRotation += 90.0f;
            TargetRotation = Mathf.Clamp(TargetRotation, DefaultRotation - 90.0f, DefaultRotation + 90.0f);
        }
        else
        {
            if(CurrentRotation == TargetRotation)
            {
                // From rest, opens only once fully settled, not while still swinging shut.
                TargetRotation += 90.0f;
            }
        }
    }
}
