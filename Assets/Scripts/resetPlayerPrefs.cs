using UnityEngine;

public class resetPlayerPrefs : MonoBehaviour
{
    public bool reset;

    // Use this for initialization
    void Start()
    {
        if (reset)
        {
            // Wipes every saved key, including best and running scores, when ticked in the
            // inspector.
            PlayerPrefs.DeleteAll();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
