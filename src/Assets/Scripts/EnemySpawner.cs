/*
 * Each call to spawn clones the ZombiesToSpawn prefab as a child of this object.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public EnemyType1 ZombiesToSpawn;
    public EnemyType1 ZombieKillCount;
    public int CountinParent;

    public void spawn()
    {
        Instantiate(ZombiesToSpawn, transform);
        
    }
}
