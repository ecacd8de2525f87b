/*
 * Each frame this marks the car airborne when any of the first four wheel colliders loses ground
 * contact, hiding the skid marks while it is airborne. Once enough airborne time builds up, it
 * moves the parent back to the start point.
 */
using UnityEngine;

public class IsWheelsOnGround : MonoBehaviour
{
    public WheelCollider[] colliders;
    public bool carInAir = false;
    float timeTicks = 0;
    public Transform StartPoin;
    public GameObject Skidmarks;
    bool isstartpointonce; 
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    
    {
        if (colliders[0].isGrounded == false || colliders[1].isGrounded == false || colliders[2].isGrounded == false || colliders[3].isGrounded == false)
        {
            carInAir = true;
            // The time adds 0.3 per frame, not per second, so 100 is passed after about 334
            // airborne frames.
            timeTicks = timeTicks + 0.3f;
            Skidmarks.SetActive(false);
           
        }
        else
        {
            carInAir = false;
            timeTicks = 0;
            Skidmarks.SetActive(true);

        }

        if(timeTicks > 100){
            isstartpointonce = true;
        }

        if(isstartpointonce){
            transform.parent.position = StartPoin.position;
            transform.parent.rotation = StartPoin.localRotation;
            isstartpointonce = false;
        }
    }
}
