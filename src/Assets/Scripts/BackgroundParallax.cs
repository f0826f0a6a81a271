/*
 * Moves the background sideways each frame in the direction the player is moving, but only while
 * the player's x position is strictly between -10 and 10.
 */
using UnityEngine;

public class BackgroundParallax : MonoBehaviour
{
    public PlayerMain player;
    public GameObject background;
    float speed = 1.5f;

    void Update()
    {
        if (player.transform.position.x < 10 && player.transform.position.x > -10)
        {
            if (player.inMotionRight == true)
            {
                // The step uses this object's right axis, not the background's.
                background.transform.position += transform.right * speed * Time.deltaTime;
            }
            else if (player.inMotionLeft == true)
            {
                background.transform.position += transform.right * -speed * Time.deltaTime;
            }
        }
    }
}
