/*
 * Each frame places this object at the target's position plus a fixed world-space offset, ignoring
 * the target's rotation.
 */
using UnityEngine;

public class Camerafallow : MonoBehaviour
{

    public Transform targer;
    public Vector3 offset;
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(targer.position.x + offset.x, targer.position.y + offset.y, targer.position.z + offset.z);
        
    }
}
