// Stand-in for the analytics handler: prints each tracked event.
using UnityEngine;

public static class CrashlyticsHandler
{
	public static void TrackEvent(ReachedPage page, int levelNum)
	{
		Debug.Log("[analytics] page " + page + " level " + levelNum);
	}

	public static void TrackPurchaseEvent(string productId)
	{
		Debug.Log("[analytics] purchase " + productId);
	}
}
