// Stand-in for the ad service, which is not rebuilt: it logs each ad or page it would show.
using UnityEngine;

public class AdsInappManager : MonoBehaviour
{
	/// <summary>
	/// Whether the ad network has a rewarded video ready to show.
	/// </summary>
	public bool rewardedVideoReady = true;

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}

	public bool isRewardedVideoAvailable ()
	{
		return rewardedVideoReady;
	}

	/// <summary>
	/// Logs the video, then does what the ad network's completion callback does.
	/// </summary>
	public void showRewardedVideo ()
	{
		Debug.Log("Ad: rewarded video");
		FindObjectOfType<Store>().userCompletedChartboostVideo();
	}

	public void showInterstitialAd ()
	{
		Debug.Log("Ad: interstitial");
	}

	public void showMoreApps ()
	{
		Debug.Log("Page: more apps");
	}

	public void showRateUs ()
	{
		Debug.Log("Page: rate us");
	}

	public void ShowPrivacyPolicy ()
	{
		Debug.Log("Page: privacy policy");
	}
}
