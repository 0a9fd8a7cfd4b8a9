using UnityEngine;

/// <summary>
/// The result screen: the results panel comes in, then the level complete or level fail buttons.
/// </summary>
public class Tween_LC : MonoBehaviour
{
	public static Tween_LC myScript;
	public GameObject Btn_Doublereward;

	void Awake()
	{
		myScript = this;
	}

	public void LC_In()
	{
		GameManager.myScript.Canvas_LC.SetActive(true);
		iTween.ScaleFrom(GameManager.myScript.Canvas_LC, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
	}

	public void LCBtn_In()
	{
		Btn_Doublereward.SetActive(true);
	}

	public void LFBtn_In()
	{
		GameManager.myScript.Panel_LF.SetActive(true);
	}

	/// <summary>
	/// A rewarded video pays the level's coins once more (AdsManager.VideoRewardSuccess).
	/// </summary>
	public void Btn_DoubleRewardClick()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
	}
}
