/*
 * Wires the attached Button so each click asks InAppHandler to restore earlier purchases.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestoreInApp : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GetComponent<Button>().onClick.AddListener(RestorePurchases);
	}

	void RestorePurchases ()
	{
		InAppHandler.instance.onRestorePurchses();
	}
}
