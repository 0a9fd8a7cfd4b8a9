// Stand-in for the third ad network's handler: a rewarded video, shown only while the device
// is online, that reports its completion to AdsManager.
using UnityEngine;

public class VungleAdsHandler : MonoBehaviour
{
	public static VungleAdsHandler Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public bool ShowRewardAd()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("[ads] vungle rewarded video not ready: no connection");
			return false;
		}
		Debug.Log("[ads] vungle rewarded video played to the end");
		AdsManager.Instance.VideoRewardSuccess();
		return true;
	}
}
