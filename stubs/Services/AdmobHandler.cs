// Stand-in for the first ad network's plugin handler (interstitials and rewarded videos).
// Ads load only while the device is online; a rewarded video "plays" at once and reports
// its completion to AdsManager.
using UnityEngine;

public class AdmobHandler : MonoBehaviour
{
	public static AdmobHandler Instance;

	public delegate void VideoAdLoadStatus(bool loaded);
	public static event VideoAdLoadStatus VideoAdLoadStatusEvent;

	bool interstitialLoaded;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void RequestInterstitial()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("[ads] admob interstitial failed to load: no connection");
			return;
		}
		interstitialLoaded = true;
		Debug.Log("[ads] admob interstitial loaded");
	}

	/// <summary>
	/// Shows the loaded interstitial, which is used up by showing it.
	/// </summary>
	public bool ShowIntersitial()
	{
		if (!interstitialLoaded)
		{
			Debug.Log("[ads] admob interstitial not loaded");
			return false;
		}
		interstitialLoaded = false;
		Debug.Log("[ads] admob interstitial shown");
		return true;
	}

	public void RequestRewardBasedVideo()
	{
		bool loaded = Application.internetReachability != NetworkReachability.NotReachable;
		Debug.Log(loaded ? "[ads] admob rewarded video loaded" : "[ads] admob rewarded video failed to load: no connection");
		if (VideoAdLoadStatusEvent != null)
		{
			VideoAdLoadStatusEvent(loaded);
		}
		if (loaded)
		{
			Debug.Log("[ads] admob rewarded video played to the end");
			AdsManager.Instance.VideoRewardSuccess();
		}
	}
}
