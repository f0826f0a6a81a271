/*
 * Drives one zombie: each frame it walks sideways toward the first Player-tagged object, flipping
 * its sprite to face it. HPDown and Headshot lower HP. Once HP is at or below zero, Update rolls
 * for a loot drop, marks the zombie murdered, adds score and tells the SpawnerHandler's
 * EnemySpawnerParent, whose ZombieKilled destroys murdered zombies.
 */
using UnityEngine;
using Random = System.Random;

public class EnemyType1 : MonoBehaviour
{
    public float Speed;
    Vector3 DropBox;
    Vector3 PlayerLoc;
    public float DropLocX, DropLocY, HP;
    public GameObject[] Players;
    public GameObject SpawnerKillerParent;
    public GameObject Drop1, Drop2, Drop3;
    public bool murdered;
    public System.Action Killed;
    public SpriteRenderer ZombieSprite;
    Random drop = new Random();  // rng for loot dropping
    int dropRate;
    Animator anim;

    private PlayerMain player;

    void Start()
    {
        player = GameObject.Find("Player").GetComponent<PlayerMain>();
        Players = GameObject.FindGameObjectsWithTag("Player");
        anim = GetComponent<Animator>();  // gets Animator Controller for Zombie Attack Animation
    }

    void Update()
    {
        DropLocX = transform.position.x;
        DropLocY = transform.position.y;

        if (HP <= 0)
        {
            DropBox = new Vector3(DropLocX, DropLocY, 0);   // sets drop location
            // Next(1, 5) returns 1 to 4, so Drop1, Drop2, Drop3 and no drop each have a
            // one-in-four chance.
            dropRate = drop.Next(1, 5);  // drop rate of 25% for the three loot drops
            switch (dropRate)
            {
                case 4:
                    // nothing drops
                    break;
                case 1:
                    Instantiate(Drop1, DropBox, transform.rotation);
                    break;
                case 2:
                    Instantiate(Drop2, DropBox, transform.rotation);
                    break;
                case 3:
                    Instantiate(Drop3, DropBox, transform.rotation);
                    break;
                default:
                    break;
            }

        }

        if (HP <= 0)
        {
            murdered = true;

            player.score += 100;

            // Since murdered is already set, ZombieKilled destroys this object; Unity removes it
            // at the end of the frame, so the movement below still runs once.
            GameObject.FindGameObjectWithTag("SpawnerHandler").GetComponent<EnemySpawnerParent>().ZombieKilled();
        }

        PlayerLoc = Players[0].transform.position;

        // Equal x leaves the zombie still; motion follows transform.right, the object's own right
        // axis.
        if (PlayerLoc.x > transform.position.x)
        {
            transform.position += transform.right * Speed * Time.deltaTime;
            ZombieSprite.flipX = true;
        }
        else if (PlayerLoc.x < transform.position.x)
        {
            transform.position += transform.right * -Speed * Time.deltaTime;
            ZombieSprite.flipX = false;
        }

    }

    public void HPDown()
    {
        HP--;
        anim.SetTrigger("hit");   // initializes animator variable "hit"
    }

    public void Headshot()
    {
        HP = 0;
        // Update adds another 100 once HP is zero, so a headshot kill scores 150.
        player.score += 50;
        anim.SetTrigger("hit");   // initializes animator variable "hit"
    }

    public void Destroy()
    {

        // The argument selects Unity's Object.Destroy overload rather than calling this method
        // again.
        Destroy(gameObject);
    }
}
