using UnityEngine;

/// <summary>
/// The more-games button of the menu: shown while AdsManager has a promoted game the player has not
/// installed yet. Its click opens that game's store page and marks the install as pending, so
/// AdsManager pays the coins when the app comes back.
/// </summary>
public class MoreGamesPopupHandler : MonoBehaviour {

	public static MoreGamesPopupHandler Instance;
	public static bool isInstallingMoreGames;

	public GameObject MoreGameButton;

	void Awake(){
		Instance = this;
	}

	// The promoted game is picked while the XML config loads, so the button follows it every frame.
	void Update(){
		bool pending = AdsManager.Instance != null && !string.IsNullOrEmpty(AdsManager.Instance.currentPackageMoreGame);
		if (MoreGameButton.activeSelf != pending) {
			MoreGameButton.SetActive(pending);
		}
	}

	public void MoreGameClick(){
		if (AdsManager.Instance == null || string.IsNullOrEmpty(AdsManager.Instance.currentPackageMoreGame)) {
			return;
		}
		isInstallingMoreGames = true;
		Application.OpenURL("market://details?id=" + AdsManager.Instance.currentPackageMoreGame);
	}
}
