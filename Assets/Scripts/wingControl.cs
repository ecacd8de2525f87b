/*
 * Each frame eases this object's local rotation toward the lifted or the original Euler angles,
 * whichever liftWings selects.
 */
using UnityEngine;

public class wingControl : MonoBehaviour
{
    public bool liftWings;

    public float liftSpeed = 2.0f;

    public Vector3 targetRotationAngle;
    public Vector3 originalRotationAngle;

    void OnEnable()
    {
       
    }

    void Update()
    {
        if (liftWings)
        {
            Quaternion targetAngles = Quaternion.Euler(targetRotationAngle.x, targetRotationAngle.y, targetRotationAngle.z);
            // Slerping by deltaTime times liftSpeed covers that fraction of the remaining gap,
            // which gives an ease-out: at 60 fps with speed 2, each frame closes about 3.3
            // percent.
            Quaternion liftWing = Quaternion.Slerp(transform.localRotation, targetAngles, Time.deltaTime * liftSpeed);
            transform.localRotation = liftWing;
        }
        else
        {
            Quaternion targetAngles = Quaternion.Euler(originalRotationAngle.x, originalRotationAngle.y, originalRotationAngle.z);
            Quaternion originalWingRot = Quaternion.Slerp(transform.localRotation, targetAngles, Time.deltaTime * liftSpeed);
            transform.localRotation = originalWingRot;
        }

       
    }
}
