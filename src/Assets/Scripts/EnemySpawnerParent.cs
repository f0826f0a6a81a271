/*
 * Runs zombie waves. Each frame it counts up a timer, and once the timer reaches a delay that
 * shrinks as waves rise, it asks one randomly picked child spawner to spawn, until the wave's
 * spawn quota is used up. Zombies report deaths through ZombieKilled, which raises kill counts and
 * destroys every enemy flagged as murdered. When the wave's kills reach the quota, Update starts
 * the next wave with a larger quota. LevelSwitcher loads the next scene once past wave 3 or when
 * in the tutorial.
 */
using UnityEngine;
using Random = System.Random;
using UnityEngine.SceneManagement;

public class EnemySpawnerParent : MonoBehaviour
{
    public EnemyType1 ZombieKillCount;
    public GameObject[] ZombiesToKill;
    public GameObject[] Spawners;
    public int KillCount;
    private Random SpawnChoose = new Random();
    public int waveCount = 1;
    public int maxTimeToSpawn;
    public int maxSpawnsPerWave;
    private float timer = 500;
    private float timerAim;
    public int amountOfEnemiesSpawned = 0;
    public PlayerMain player;
    public System.Action Killed;
    private int Spawn;

    void Update()
    {
        if (KillCount == maxSpawnsPerWave)
        {
            waveCount++;
            amountOfEnemiesSpawned = 0;
            KillCount = 0;
            // Grows the quota by a quarter using integer division, so 8 becomes 10, while a quota
            // under 4 adds nothing and stays the same.
            maxSpawnsPerWave += maxSpawnsPerWave / 4;
        }

        // Integer division, so with maxTimeToSpawn 300 the delay is 300 in wave 1 and 100 in wave
        // 3; timer goes up by one per frame, not per second.
        timerAim = maxTimeToSpawn / waveCount;
        if (timer < timerAim)
        {
            timer++;
        }
        else if (timer >= timerAim && amountOfEnemiesSpawned != maxSpawnsPerWave)
        {
            int childCount = transform.childCount;
            // Picks 0 to childCount - 1; only a spawner whose CountinParent equals it spawns, and
            // if none matches, timer is not reset, so a new pick is tried next frame.
            Spawn = SpawnChoose.Next(0, childCount);
            print(Spawn);
            Spawners = GameObject.FindGameObjectsWithTag("Spawner");

            foreach (var GO in Spawners)
            {
                var ES = GO.GetComponent<EnemySpawner>();

                if (ES != null && ES.CountinParent == Spawn)
                {
                    amountOfEnemiesSpawned++;
                    timer = 0;
                    ES.spawn();
                }
            }
        }

        
    }
    public void LevelSwitcher()
    { 
        string CurrentLevel = SceneManager.GetActiveScene().name;
        // Scenes not named below load nothing, even past wave 3.
        if (waveCount > 3 || CurrentLevel == "TheTutorial")
        {
            if (CurrentLevel == "SampleScene")
            {
                SceneManager.LoadScene(3);
            }
            else if (CurrentLevel == "Round2")
            {
                SceneManager.LoadScene(4);
            }
            else if (CurrentLevel == "Round3")
            {
                SceneManager.LoadScene(5);
            }
            else if (CurrentLevel == "TheSewers")
            {
                SceneManager.LoadScene(6);
            }
            else if (CurrentLevel == "TheSewersRound2")
            {
                SceneManager.LoadScene(7);
            }
            else if (CurrentLevel == "TheSewersRound3")
            {
                SceneManager.LoadScene(2);
            }
            else if (CurrentLevel == "TheTutorial")
            {
                SceneManager.LoadScene(2);
            }

        }
    }
    public void ZombieKilled()
    {
        player.totalKills++;
        KillCount++;
        // Rescans every Enemy-tagged object on each kill rather than keeping a list.
        ZombiesToKill = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (var GO in ZombiesToKill)
        {
            var EK = GO.GetComponent<EnemyType1>();

            if (EK != null && EK.murdered == true)
            {
                EK.Destroy();
            }
        }
    }
}
