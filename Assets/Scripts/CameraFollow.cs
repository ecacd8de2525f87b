/*
 * Orbits the camera around the Player-tagged object every late frame: horizontal mouse motion yaws
 * that object, and the camera sits at its start offset rotated by that yaw, looking at the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraFollow : MonoBehaviour
{
    private Vector3 offset;
    public float rotateSpeed = 5;
    public Transform targetTrans;
    void Start()
    {
        offset = targetTrans.transform.position - transform.position;

    }
    private void LateUpdate()
    {
        targetTrans = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        float horizontal = Input.GetAxis("Mouse X") * rotateSpeed * Time.deltaTime;
        float vertical = Input.GetAxis("Mouse Y") * rotateSpeed * Time.deltaTime;

        targetTrans.transform.Rotate(0, horizontal, 0);

        float desiredyAngle = targetTrans.transform.eulerAngles.y;

        // The vertical mouse delta goes in as the z angle, which tilts the offset.
        Quaternion rotation = Quaternion.Euler(0,desiredyAngle,vertical);

        transform.position = targetTrans.transform.position - (rotation * offset);

        transform.LookAt(targetTrans.transform);
    }
}
