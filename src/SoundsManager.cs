using UnityEngine;

/// <summary>
/// Holds the menu, ride, level complete and level fail music sources. It is kept across scenes,
/// and the menu music starts when the game starts.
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
}
