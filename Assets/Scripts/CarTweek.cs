/*
 * When rigidbodyfunction is called, it clamps the vertical speed of the Player-tagged rigidbody to
 * between minus and plus limit, leaving the x and z velocity unchanged.
 */
using UnityEngine;

public class CarTweek : MonoBehaviour
{
    Rigidbody carRigidBody;
     public float limit = 1;
    void Start()
    {
        carRigidBody = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
    }
    public void rigidbodyfunction() {
        carRigidBody.velocity = new Vector3(carRigidBody.velocity.x, Mathf.Clamp(carRigidBody.velocity.y, -limit, limit), carRigidBody.velocity.z);

    }

}
