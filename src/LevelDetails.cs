using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the mission list (Tween_Mode.MissionDetails). Children 0, 1 and 4 are the lock art,
/// the same ones UpgradeManager.Unlock_AllMissions hides.
/// </summary>
public class LevelDetails : MonoBehaviour {

	public static LevelDetails myScript;

	public int MissionNo;
	public Text Text_HighScore;
	public GameObject Img_Selected;

	void Awake(){
		myScript = this;
	}

	void Start(){
		Check_LevelDetails ();
	}

	/// <summary>
	/// A mission up to the saved unlocked count shows its high score and can be clicked; a later one
	/// shows its lock.
	/// </summary>
	public void Check_LevelDetails(){
		bool unlocked = MissionNo <= PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions);

		transform.GetChild(0).gameObject.SetActive(!unlocked);
		transform.GetChild(1).gameObject.SetActive(!unlocked);
		transform.GetChild(4).gameObject.SetActive(!unlocked);
		GetComponent<Button>().enabled = unlocked;

		Text_HighScore.gameObject.SetActive(unlocked);
		Text_HighScore.text = "Best " + PlayerPrefs.GetInt(MyGamePrefs.MissionHS[MissionNo - 1]);
	}

	/// <summary>
	/// Marks the entry of the saved selected mission and unmarks all the others.
	/// </summary>
	public void Check_SelMission(){
		int selected = PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo);
		foreach (LevelDetails entry in Tween_Mode.myScript.MissionDetails) {
			entry.Img_Selected.SetActive(entry.MissionNo == selected);
		}
	}
}
