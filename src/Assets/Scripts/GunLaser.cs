using UnityEngine;

public class GunLaser : MonoBehaviour
{
    private LineRenderer lr;
    Vector3 laserDir;
    private PlayerMain player;

    // sets up the laser sight
    void Start()
    {
        laserDir = transform.up;
        lr = GetComponent<LineRenderer>();
        player = GameObject.Find("Player").GetComponent<PlayerMain>();
    }

    // changes the direction of which way the laser points based on where the player is facing
    void Update()
    {
        if (player.facingRight == true)
        {
            laserDir = transform.up;
        }
        else
        {
            laserDir = -transform.up;
        }

        lr.SetPosition(0, transform.position);
        // The ray starts at the laser itself. On a miss, end point 1 keeps its previous position.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, laserDir);

        if (hit.collider !=null)
        {
            lr.SetPosition(1, hit.point);
        }
    }
}
