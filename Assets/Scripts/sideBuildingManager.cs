/*
 * Treats the building batches as a ring laid out in steps, each lower by heightDrop and further by
 * seperation. When the static swap flag is set, the next Update moves the front batch past the
 * last one and advances all three indices, so the row keeps extending.
 */
using UnityEngine;

public class sideBuildingManager : MonoBehaviour
{
    public Transform[] sideBuildingBatches;
    public float heightDrop;
    public float seperation = 10f;
    public static bool swap;


    Transform shiftingBatch;
    Transform triggerBatch;
    Transform lastBatch;
    int shiftIndex;
    int triggerIndex;
    int lastIndex;

    // Use this for initialization
    void Start()
    {
        swap = false;

        // With heightDrop 2 and seperation 10, batch 1 lands at (0,-2,10) and batch 2 at
        // (0,-4,20).
        sideBuildingBatches[0].position = Vector3.zero;
        for (int i = 1; i < sideBuildingBatches.Length; i++)
        {
            sideBuildingBatches[i].position = new Vector3(0,
                sideBuildingBatches[i - 1].position.y - heightDrop, sideBuildingBatches[i - 1].position.z + seperation);
        }

        shiftIndex = 0;
        triggerIndex = 1;
        lastIndex = sideBuildingBatches.Length - 1;

        shiftingBatch = sideBuildingBatches[shiftIndex];
        triggerBatch = sideBuildingBatches[triggerIndex];
        lastBatch = sideBuildingBatches[lastIndex];
    }

    // Update is called once per frame
    void Update()
    {
        if (swap)
        {
            // Clearing the flag first means one setting moves exactly one batch.
            swap = false;
            shiftingBatch.position = new Vector3(0, lastBatch.position.y - heightDrop, lastBatch.position.z + seperation);
            swapBatches();
        }
    }

    void swapBatches()
    {
        // Each index wraps from the last element to 0, so the moved batch becomes lastBatch and
        // the next becomes shiftingBatch.
        if (triggerIndex == sideBuildingBatches.Length - 1) triggerIndex = 0;
        else triggerIndex++;

        if (shiftIndex == sideBuildingBatches.Length - 1) shiftIndex = 0;
        else shiftIndex++;

        if (lastIndex == sideBuildingBatches.Length - 1) lastIndex = 0;
        else lastIndex++;

        shiftingBatch = sideBuildingBatches[shiftIndex];
        triggerBatch = sideBuildingBatches[triggerIndex];
        lastBatch = sideBuildingBatches[lastIndex];
    }
}
