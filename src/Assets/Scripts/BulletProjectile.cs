/*
 * Moves the bullet along its right axis at 30 units per second and destroys it after three
 * seconds, or at once when it hits an enemy body or head.
 */
using UnityEngine;

public class BulletProjectile : MonoBehaviour
{
    float speed = 30;
    float deathTimer = 3;
    // Update is called once per frame
    void Update()
    {
        transform.position += transform.right * speed * Time.deltaTime;

        deathTimer -= Time.deltaTime;

        if (deathTimer <= 0)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy"))
        {
            collision.GetComponent<EnemyType1>().HPDown();
            Destroy(gameObject);
        }
        else if (collision.CompareTag("Head"))
        {
            // The lookup starts at the head collider and climbs through its parents to find the
            // enemy.
            collision.GetComponentInParent<EnemyType1>().Headshot();
            Destroy(gameObject);
        }
    }
}
