using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ride's play area (HUD): mission task, opposite-side, timer and high-speed panels.
/// </summary>
public class PlayAreaManager : MonoBehaviour
{
	public static PlayAreaManager myScript;

	public GameObject Panel_PlayArea;
	public GameObject Panel_Task;
	public Text Text_Task;
	public GameObject Panel_OppSide;
	public GameObject Panel_Time;
	public GameObject Panel_HighSpeed;

	void Awake()
	{
		myScript = this;
	}

	/// <summary>
	/// The active mission writes its task into Text_Task; the panel shows it for 5 s.
	/// </summary>
	public void Task_In()
	{
		iTween.ScaleFrom(Panel_Task, iTween.Hash("x", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		Invoke("Task_Out", 5);
	}

	void Task_Out()
	{
		Panel_Task.SetActive(false);
	}

	public void HighSpeed_In()
	{
		Panel_HighSpeed.SetActive(true);
	}

	public void HighSpeed_Out()
	{
		Panel_HighSpeed.SetActive(false);
	}

	public void PlayArea_Out()
	{
		Panel_PlayArea.SetActive(false);
		GameManager.myScript._BikeControlsUI.SetActive(false);
	}
}
