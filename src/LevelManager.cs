using UnityEngine;

/// <summary>
/// Holds the missions of one mode (career or daily) and shows only the selected one.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public static LevelManager myScript;
	public GameObject[] LevelObjs;
	// One-based, as saved by the menu.
	public int Selected_Mission;

	void Awake()
	{
		myScript = this;
		Selected_Mission = PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo);
	}

	public void Check_Mission()
	{
		for (int i = 0; i < LevelObjs.Length; i++)
		{
			LevelObjs[i].SetActive(i == Selected_Mission - 1);
		}
	}
}
