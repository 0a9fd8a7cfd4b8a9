// Stand-in for the in-app purchase handler (the app store). It answers every purchase unpaid;
// only a test's own code may set answersPaid, and then a purchase is delivered to AdsManager.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;

	// Set by tests only (no host command reaches a field).
	public bool answersPaid;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Buys the product at that index of the game config's product list.
	/// </summary>
	public void BuyProductID(int productIndex)
	{
		string id = AdsManager.Instance.productIds[productIndex].id;
		if (!answersPaid)
		{
			Debug.Log("[store] not paid: " + id);
			return;
		}
		Debug.Log("[store] paid: " + id);
		AdsManager.Instance.PurchaseSuccess(id);
	}
}
