/*
 * Fades a background toward toColor after a delay and then shows the next-level button: the
 * coroutine waits 2 seconds, turns on the lerp that FixedUpdate applies at 8% per step, and
 * activates the button 1.3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NextLevelScript : MonoBehaviour {
	public GameObject nextLevelButton;
	public Image backGround;
	float alphaValue;
	bool lerp;
	public Color toColor;
	void Start () {
		lerp = false;
		alphaValue = 0;
		StartCoroutine (nextLevel ());
	}

	void FixedUpdate(){
		if(lerp)
			backGround.color = Color.LerpUnclamped (backGround.color, toColor, 0.08f);
	}
	IEnumerator nextLevel(){
		yield return new WaitForSeconds (2f);
		lerp = true;
		yield return new WaitForSeconds (1.3f);
		nextLevelButton.SetActive (true);
	}
}
