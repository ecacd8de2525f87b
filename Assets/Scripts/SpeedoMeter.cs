/*
 * Each frame, turns the car's forward speed into a needle rotation about the Z axis, scaled by a
 * serialized multiplier.
 */
using System;
using UnityEngine;

public class SpeedoMeter : MonoBehaviour
{
    public Transform needle;
    [SerializeField] private float speedMutlipler;
    [SerializeField] private float carGoingspeed;
    public Rigidbody carRigidBody;
    public Transform carTransfom;
    private void UpdateSpeedoMeter()
    {
        // Dot with forward gives signed forward speed, so reversing gives a negative value that
        // the next line clamps to zero.
        carGoingspeed = Vector3.Dot(carRigidBody.velocity, carRigidBody.transform.forward);
        carGoingspeed = Mathf.Clamp(carGoingspeed, 0, 62 + UnityEngine.Random.Range(0,2));
        needle.rotation = Quaternion.Euler(0, 0, (-carGoingspeed) * speedMutlipler + UnityEngine.Random.Range(0, 1));
    }

    void Update()
    {
        UpdateSpeedoMeter();
    }
}
