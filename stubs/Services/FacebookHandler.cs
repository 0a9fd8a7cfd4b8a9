// Stand-in for the social network share handler: prints the share and reports it done to
// AdsManager, as the share dialog's callback does.
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Share()
	{
		Debug.Log("[share] " + Application.productName + " market://details?id=" + Application.identifier);
		AdsManager.Instance.ShareCallback();
	}
}
