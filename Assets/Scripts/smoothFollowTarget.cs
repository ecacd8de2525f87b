using UnityEngine;

public class smoothFollowTarget : MonoBehaviour
{
    public Transform player;
    public float distanceFromPlayer;
    public float height;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Fixed world-space offset, so the camera never rotates with the player.
        transform.position = player.position + new Vector3(0, height, distanceFromPlayer);
    }
}
