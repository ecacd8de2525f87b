/*
 * Reuses a fixed set of platforms as an endless descending track ahead of the player. Start lays
 * them out in a chain, and Update watches the player against the trigger platform. Once it is
 * crossed, the oldest platform moves past the last one and three wrapped indices advance together,
 * so trigger stays one ahead of shift and last stays one behind it.
 */
using UnityEngine;

public class PlatformSpawner : MonoBehaviour {
	public static PlatformSpawner instance;
	public Transform[] platforms;
	public Transform player;
	Transform triggerPlatform,shiftPlatform,lastPlatform;
	int shiftPnum,lastPnum;
	public float dropHieght=80;
	public float platformsGap=70;
	int triggerPNum=1;

	// Use this for initialization
	void  Start () {
	
		instance = this;
		platforms [0].position = Vector3.zero;
		for (int i = 1; i < platforms.Length;i++) {
			// Each platform sits dropHieght lower and, along z, further on by half the previous
			// platform's z-scale plus 80 plus platformsGap. At least two platforms are needed
			// because index 1 is read below.
			platforms [i].position = platforms [i - 1].position + new Vector3 (0, -dropHieght, (platforms [i - 1].localScale.z / 2) + 80 + platformsGap);
		}
		triggerPNum = 1;
		shiftPnum = 0;
		lastPnum = platforms.Length - 1;
		triggerPlatform = platforms [triggerPNum];
		shiftPlatform = platforms [shiftPnum];
		lastPlatform = platforms [lastPnum];
	}
	
	// Update is called once per frame
	void Update () {
		 
		if (player.position.z > triggerPlatform.position.z - (triggerPlatform.localScale.z / 2)+10) {
			shiftPlatform.position = new Vector3 (Random.Range (-20, 20), lastPlatform.position.y - dropHieght, lastPlatform.position.z + ((lastPlatform.localScale.z / 2+74) + platformsGap));
			if (shiftPlatform.gameObject.GetComponentInChildren<movePlatform> () != null) {
				shiftPlatform.gameObject.GetComponentInChildren<movePlatform> ().shifted = true;
			}
			swapPlatforms ();
		}
	}

	void swapPlatforms(){
		if (triggerPNum == platforms.Length - 1)
			triggerPNum = 0;
		else
			triggerPNum++;
		if (shiftPnum == platforms.Length - 1)
			shiftPnum = 0;
		else
			shiftPnum++;
		if (lastPnum == platforms.Length - 1)
			lastPnum = 0;
		else
			lastPnum++;
		triggerPlatform = platforms [triggerPNum];
		shiftPlatform = platforms [shiftPnum];
		lastPlatform = platforms [lastPnum];
	}
}
