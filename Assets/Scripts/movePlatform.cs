/*
 * Sways a platform along x between about -20 and 20. shifted is set at start and when the spawner
 * moves the platform, and it picks a fresh target at the new y and z. The lerp eases 1% per frame
 * and flips direction past 19 or -19, since it never quite reaches 20; moveSideways pauses the
 * motion.
 */
using UnityEngine;

public class movePlatform : MonoBehaviour {

	public bool moveSideways = true,shifted=true;
	Vector3 toPosition;
	// Use this for initialization
	void Start () {
		moveSideways = true;
		shifted = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (shifted) {
			shifted = false;
			toPosition = new Vector3 (20, transform.position.y, transform.position.z);
		}
		if (moveSideways && !shifted) {
			transform.position = Vector3.Lerp (transform.position, toPosition, 0.01f);
			if (transform.position.x > 19f) {
				toPosition = new Vector3 (-20, transform.position.y, transform.position.z);
			}
			if (transform.position.x < -19f) {
				toPosition = new Vector3 (20, transform.position.y, transform.position.z);
			}
		}
	}
}
