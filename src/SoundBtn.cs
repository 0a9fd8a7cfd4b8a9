using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sound and music switches of the options page. "GameSounds" ("On"/"Off") is what the ride reads
/// to mute itself; music is on or off for the run (MyGamePrefs.IsMusicStatus).
/// </summary>
public class SoundBtn : MonoBehaviour {

	public static SoundBtn myScript;

	public Text Text_Sound;
	public Text Text_Music;

	void Awake(){
		myScript = this;
	}

	void Start(){
		CheckSound ();
	}

	/// <summary>
	/// Reads the sound switch back from PlayerPrefs (a missing key counts as on) and shows both.
	/// </summary>
	public void CheckSound(){
		MyGamePrefs.IsSoundStatus = PlayerPrefs.GetString("GameSounds") != "Off";

		Text_Sound.text = MyGamePrefs.IsSoundStatus ? "Sound On" : "Sound Off";
		Text_Music.text = MyGamePrefs.IsMusicStatus ? "Music On" : "Music Off";
	}

	public void SoundClick(){
		PlayerPrefs.SetString("GameSounds", MyGamePrefs.IsSoundStatus ? "Off" : "On");
		CheckSound ();
	}

	public void MusicClick(){
		MyGamePrefs.IsMusicStatus = !MyGamePrefs.IsMusicStatus;
		CheckSound ();

		if (SoundsManager.myScript != null) {
			AudioSource music = SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource>();
			if (MyGamePrefs.IsMusicStatus) {
				music.Play ();
			} else {
				music.Stop ();
			}
		}
	}
}
