using UnityEngine;

public class AdsCreater : MonoBehaviour {
	// Shows an interstitial through the unityAdManager on the same object.
	public void onclick () {
		GetComponent<unityAdManager>().ShowAd();
	}
}
