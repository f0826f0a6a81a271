/*
 * Lowers the player's health when an Enemy-tagged collider enters this trigger.
 */
using UnityEngine;

public class EnemyType1ATTACKCODE : MonoBehaviour
{
    float localTimerCount;
    public GameObject player;

    void OnTriggerEnter2D (Collider2D collision)
    {

        // The counter is 0 or 1 here and ends at 1, so every Enemy entry counts.
        if (localTimerCount < 1)
        {
            localTimerCount++;
        }

        if (collision.CompareTag("Enemy") && localTimerCount == 1)
        {
                player.GetComponent<PlayerMain>().decreaseHealth();
                localTimerCount = 0;
        }
    }
}
