using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows Unity Ads. A rewarded ad watched to the end adds reward to the saved "cash".
/// </summary>
public class unityAdManager : MonoBehaviour {
	public const int reward = 100;

	public void ShowAd () {
		Advertisement.Show("video");
	}

	public void ShowRewardedAd () {
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}

	void HandleShowResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + reward);
		}
	}
}
