/*
 * Stores itself in Static. When a collider named Container enters its trigger, it sends
 * ResetCarStateToStart to its parent, which may have no receiver.
 */
using UnityEngine;

public class Startpoint : MonoBehaviour
{
    public Transform StartPoin;
    public static Startpoint Static;
    void Start()
    {

       Static = this;
    }
    void OnTriggerEnter(Collider incoming)
    {
        if (incoming.name == "Container")
        {
            Reset();

        }
    }
    public void Reset(){
        transform.parent.SendMessage("ResetCarStateToStart", SendMessageOptions.DontRequireReceiver);
    }
}
