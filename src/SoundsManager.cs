using UnityEngine;

/// <summary>
/// Holds the menu, ride, level complete and level fail music sources. It is kept across scenes;
/// the menu music starts when the game starts and again each time the menu scene loads.
/// </summary>
public class SoundsManager : MonoBehaviour {

	public static SoundsManager myScript;

	public GameObject Sound_Menu, Sound_PlayBg, Sound_LC, Sound_LF;

	void Awake () {
		myScript = this;
		DontDestroyOnLoad (gameObject);
	}

	void Start () {
		if (MyGamePrefs.IsMusicStatus) {
			Sound_Menu.GetComponent<AudioSource> ().Play ();
		}
	}

	void OnLevelWasLoaded (int level) {
		if (Application.loadedLevelName != "Menu_MR") {
			return;
		}
		Sound_PlayBg.GetComponent<AudioSource> ().Stop ();
		Sound_LC.GetComponent<AudioSource> ().Stop ();
		Sound_LF.GetComponent<AudioSource> ().Stop ();
		// A fade still running from the ride would turn the menu music down again.
		foreach (iTween fade in Sound_Menu.GetComponents<iTween> ()) {
			Destroy (fade);
		}
		Sound_Menu.GetComponent<AudioSource> ().volume = 1;
		if (MyGamePrefs.IsMusicStatus) {
			Sound_Menu.GetComponent<AudioSource> ().Play ();
		}
	}
}
