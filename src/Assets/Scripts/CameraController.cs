using UnityEngine;

public class CameraController : MonoBehaviour
{
    public PlayerMain player;
    public float followSpeed = 2f;
    // Update is called once per frame
    void Update()
    {
        Vector3 newPos = player.transform.position - transform.position; // makes new vector 3
        transform.position += newPos * followSpeed * Time.deltaTime; // have camera follow player
        transform.position = new Vector3(transform.position.x, 0, -10); // lock camera y and z
    }
}
