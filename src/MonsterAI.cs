/*
 * Drives the monster along its local up axis and turns it toward patrol points in order, wrapping
 * to the first after the last.
 */
using UnityEngine;

public class MonsterAI : MonoBehaviour
{
    Transform CurPatPoint;
    public Transform[] PatrolPoints;
    public int CurPatIndex;
    public float speedolitos;


    void Start()
    {
        CurPatIndex = 0;
        CurPatPoint = PatrolPoints[CurPatIndex];
    }

    // Update is called once per frame
    void Update()
    {

        transform.Translate(Vector3.up * speedolitos * Time.deltaTime);
        
            // Within one unit of the current point, advance the index, wrapping to zero.
            if (Vector3.Distance(transform.position, CurPatPoint.position) < 1.0f)
            {
            if (CurPatIndex + 1 < PatrolPoints.Length)
            {
                CurPatIndex += 1;
            }
            else
                CurPatIndex = 0;

            CurPatPoint = PatrolPoints[CurPatIndex];

            }

        // Rotation:

        Vector3 vectorToTarget = CurPatPoint.position - transform.position;
        // Subtracting 90 degrees turns the atan2 angle, measured from the x axis, into one for the
        // sprite's up axis.
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg - 90f;
        Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, q, 200 * Time.deltaTime);

        
    }
}
