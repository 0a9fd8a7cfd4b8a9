/*
 * Drives the store screen's UI: Store_In and Store_Out fade, scale and slide the store's objects
 * in and out with iTween, and several methods enable, disable or show purchase buttons from saved
 * PlayerPrefs progress and the ads manager's no-ads state. Store_In first refreshes button
 * interactability, then, half a second later, picks which "special" offer button to show. That
 * choice rotates through three offers using the shared MyGamePrefs.StoreSpecialBtnIndex, skipping
 * any offer whose content is already unlocked. Store_Out reverses the animations and hides the
 * special button at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Store : MonoBehaviour
{
	/// <summary>
	/// Static handle to this component, assigned in Awake; it stays null until an instance has
	/// woken, and the last instance to wake replaces any earlier one.
	/// </summary>
	public static Tween_Store myScript;

	public GameObject Ttl;

	public GameObject BG;

	public GameObject Btn_Back;

	public GameObject TopBar;

	public GameObject Panel_NoAds;

	public GameObject Panel_UnlckBikes;

	public GameObject Panel_UnlckLevels;

	public GameObject Panel_BikesNlevels;

	public GameObject Btn_Special;

	public GameObject ExtraBG;

	public GameObject ExtraBGHeader;

	public GameObject Btn_UnlockAll_Bikes;

	public GameObject Btn_UnlockAll_Missions;

	public GameObject Btn_UnlockAll_BikesAndLevels;

	public GameObject txt_StoreNewTitle;

	public GameObject BG_Extra;

	public Button NoAdsButton;

	public Button UnlockAllMissions;

	public Button unlockAllMissionsAndBikes;

	public Button UnlockAllBikesButton;

	public Text specialBtnText;

	private void Awake()
	{
		myScript = this;
	}

	public void Store_In()
	{
		// Runs before the animations start, so buttons already show their correct interactable
		// state while they scale in.
		CheckButtonVisibility();
		AlphaScript.AlphFade(BG.gameObject, 1f, 0.5f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(Ttl.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		// A time of 0 makes the background and top bar snap to full size, while the title and
		// panels below animate.
		iTween.ScaleTo(BG_Extra.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0f, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(TopBar.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0f, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(txt_StoreNewTitle.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -475, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		// The panels start after delays of 0.1, 0.2 and 0.3 seconds, so they pop in one after
		// another.
		iTween.ScaleTo(Panel_UnlckBikes.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Panel_NoAds.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Panel_UnlckLevels.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.2, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Panel_BikesNlevels.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.3, "easetype", iTween.EaseType.easeOutElastic));
		AlphaScript.AlphFade(ExtraBG.gameObject, 1f, 0.5f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo(ExtraBGHeader.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0f, "delay", 0, "easetype", iTween.EaseType.linear));
		// Delayed by 0.5 seconds, which matches the background fade, so the special button appears
		// once the screen has settled.
		Invoke("SpecialBtnVisibility", 0.5f);
	}

	public void Store_Out()
	{
		AlphaScript.AlphFade(BG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(Ttl.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo(BG_Extra.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0f, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(TopBar.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0f, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(txt_StoreNewTitle.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		// Moves the back button to local x -1500, well past its on-screen x of -475, so it slides
		// out of view.
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panel_UnlckBikes.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Panel_UnlckLevels.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Panel_NoAds.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Panel_BikesNlevels.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		AlphaScript.AlphFade(ExtraBG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo(ExtraBGHeader.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0f, "delay", 0, "easetype", iTween.EaseType.linear));
		// Hides the special button immediately, without waiting for the 0.5 second scale-outs.
		CloseSpecialBtn();
	}

	public void CheckButtonVisibility()
	{
		// The null checks on the button and on AdsManager.Instance let this run when either is
		// missing. Once disabled, the button is never re-enabled here.
		if (NoAdsButton && AdsManager.Instance && AdsManager.Instance.isPurchasedNoads())
		{
			NoAdsButton.interactable = false;
		}
		// All bikes count as unlocked only when the saved string equals this literal exactly.
		bool allBikesUnlocked = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes) == "111111111111111";
		if (UnlockAllBikesButton && allBikesUnlocked)
		{
			UnlockAllBikesButton.interactable = false;
		}
		if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 20)
		{
			UnlockAllMissions.interactable = true;
		}
		else
		{
			UnlockAllMissions.interactable = false;
		}
		// The combined offer stays available while either bikes or missions remain locked.
		if (allBikesUnlocked && PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 20)
		{
			unlockAllMissionsAndBikes.interactable = false;
		}
		else
		{
			unlockAllMissionsAndBikes.interactable = true;
		}
	}

	public void Store_Btn_UnLALLBikes()
	{
		// Each '1' hides the button and each '0' shows it, so the last '0' or '1' in the string
		// decides its state. Other characters leave it unchanged.
		foreach (char c in PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray())
		{
			Debug.Log("Letter val  " + c);
			if (c == '1')
			{
				Btn_UnlockAll_Bikes.SetActive(false);
			}
			else if (c == '0')
			{
				Btn_UnlockAll_Bikes.SetActive(true);
			}
		}
		// Reads the missions button's current active state, so the result depends on when that
		// button was last set.
		if (Btn_UnlockAll_Missions.activeInHierarchy)
		{
			Btn_UnlockAll_BikesAndLevels.SetActive(true);
		}
		else
		{
			Btn_UnlockAll_BikesAndLevels.SetActive(false);
		}
	}

	public void Store_Btn_UnLALLMissions()
	{
		if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 40)
		{
			Btn_UnlockAll_Missions.SetActive(true);
		}
		else
		{
			Btn_UnlockAll_Missions.SetActive(false);
		}
		if (Btn_UnlockAll_Bikes.activeInHierarchy)
		{
			Btn_UnlockAll_BikesAndLevels.SetActive(true);
		}
		else
		{
			Btn_UnlockAll_BikesAndLevels.SetActive(false);
		}
	}

	private void StorePageOpen()
	{
		// Advances the rotation; for example 3 becomes 4, which wraps back to 1, so the index
		// cycles 1, 2, 3.
		MyGamePrefs.StoreSpecialBtnIndex++;
		if (MyGamePrefs.StoreSpecialBtnIndex >= 4)
		{
			MyGamePrefs.StoreSpecialBtnIndex = 1;
		}
	}

	public void SpecialBtnVisibility()
	{
		StorePageOpen();
		// Each branch either shows its offer or bumps the index to the next one, so one call can
		// fall through from 1 to 2 to 3. For example, with all missions unlocked but bikes locked,
		// index 1 becomes 2 and "Unlock All Bikes" is shown.
		if (MyGamePrefs.StoreSpecialBtnIndex == 1)
		{
			specialBtnText.text = "Unlock All Missions";
			if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 20)
			{
				Btn_Special.SetActive(true);
			}
			else
			{
				MyGamePrefs.StoreSpecialBtnIndex = 2;
			}
		}
		if (MyGamePrefs.StoreSpecialBtnIndex == 2)
		{
			specialBtnText.text = "Unlock All Bikes";
			if (PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes) != "111111111111111")
			{
				Btn_Special.SetActive(true);
			}
			else
			{
				MyGamePrefs.StoreSpecialBtnIndex = 3;
			}
		}
		// Returns here when an earlier branch already showed its offer.
		if (MyGamePrefs.StoreSpecialBtnIndex != 3)
		{
			return;
		}
		specialBtnText.text = "Unlock All Bikes & Missions";
		if (PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes) != "111111111111111" || PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 20)
		{
			Btn_Special.SetActive(true);
		}
		else
		{
			// With bikes and missions both fully unlocked, no offer applies and the button stays
			// hidden.
			CloseSpecialBtn();
		}
	}

	public void CloseSpecialBtn()
	{
		Btn_Special.SetActive(false);
	}
}
