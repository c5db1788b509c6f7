/*
 * Each frame copies the player's x and y onto this transform, keeping its own z, while
 * followPlayer is true.
 */
using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour
{
    public GameObject player;
    public bool followPlayer = true;

    void Update()
    {

        if (followPlayer)
        {

            transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);

        }

    }
}
