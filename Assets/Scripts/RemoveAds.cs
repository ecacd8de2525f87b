/*
 * Hides this button once ads are removed, and starts in-app purchase number 1 when it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveAds : MonoBehaviour {
	// Use this for initialization
	private void Awake() {
		GetComponent<Button>().onClick.AddListener(OnRemoveAds);
	}

	private void Start() {
		JCBridge.OnRemoveAds += DeActiveSelf;
		if (JCBridge.isAdsRemovedVal != 0) DeActiveSelf();
	}

	private void DeActiveSelf() {
		gameObject.SetActive(false);
	}

	public void OnRemoveAds() {
		InAppHandler.instance.BuyInAppNum(1);
	}

	private void OnDestroy() {
		// Unsubscribing keeps the static event from calling into a destroyed object.
		JCBridge.OnRemoveAds -= DeActiveSelf;
	}
}
