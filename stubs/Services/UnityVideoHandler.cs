// Stand-in for the second ad network's video handler: rewarded and skippable videos, shown
// only while the device is online; a rewarded video reports its completion to AdsManager.
using UnityEngine;

public class UnityVideoHandler : MonoBehaviour
{
	public static UnityVideoHandler Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public bool ShowRewardedAd()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("[ads] unity rewarded video not ready: no connection");
			return false;
		}
		Debug.Log("[ads] unity rewarded video played to the end");
		AdsManager.Instance.VideoRewardSuccess();
		return true;
	}

	public bool ShowSkippableAd()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("[ads] unity skippable video not ready: no connection");
			return false;
		}
		Debug.Log("[ads] unity skippable video shown");
		return true;
	}
}
