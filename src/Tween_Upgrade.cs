/*
 * Animates a screen of inspector-assigned UI objects in and out with iTween scale, move and fade
 * calls. Upgrade_In counts the opening, records the page in MenuManager, sets the unlock-all
 * button from the saved unlock string, grows or slides everything into place, shows the saved coin
 * total and schedules CheckIAPPopup for one second later. CheckIAPPopup may then open
 * MenuManager's unlock-all popup. Upgrade_Out shrinks or slides the same objects away and passes
 * the saved selected bike to UpgradeManager. Other scripts reach the instance through the static
 * myScript that Awake sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Upgrade : MonoBehaviour {
	/// <summary>
	/// Holds the last instance to run Awake, and stays null until an Awake has run.
	/// </summary>
	public static Tween_Upgrade myScript;
	public GameObject Ttl;
	public GameObject Btn_Back;
	public GameObject Btn_Next;
	public GameObject Btn_Buy;
	public GameObject Btn_Bike_2_Timer;
	public GameObject Btn_Bike_5_Timer;
	public GameObject Btn_Bike_7_Timer; 
	public GameObject Btn_Bike_2_IAP;
	public GameObject Btn_Bike_5_IAP;
	public GameObject Btn_Bike_7_IAP;
	public GameObject Panel_BikeDetails;
	public GameObject Btn_NextBike;
	public GameObject Btn_PrevBike;
	public GameObject BikeLock;
	public GameObject Btn_Share;
	public GameObject Btn_WatchVideo;
	public GameObject Panel_Coins;
	public GameObject UnlockAllBikes;
	public GameObject SocialButton;

	public GameObject SideBar;
	public GameObject TopBar;

	public Text txt_UpgateCoinsTotal_top;

	void Awake()
	{
		myScript = this;
	}

	/// <summary>
	/// Each '1' hides and each '0' shows the button, so the last 0 or 1 in the saved string
	/// decides. For example, "110" leaves it shown and "101" hides it. Other characters are
	/// skipped, and an empty string leaves the button as it was.
	/// </summary>
	public void Btn_UnlockAllBikes(){
		foreach(char c in PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray()){
			if(c == '1'){
				UnlockAllBikes.SetActive(false);
			}else if(c == '0'){
				UnlockAllBikes.SetActive(true);
			}
		}
	}

	public void Upgrade_In(){

		// The count goes up before CheckIAPPopup runs, so that check includes this opening.
		MyGamePrefs.UpgradeSelectionOpened++; 
		MenuManager.myScript.previousPage = MenuManager.Pages.Upgradepage;

		Btn_UnlockAllBikes();

		AlphaScript.AlphFade(Ttl.gameObject,1f,2,0f,iTween.EaseType.linear,true);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",1,"y",1.1,"time",1f,"delay",0f,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-475,"time",1,"islocal",true,"delay",0f,"easetype",iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panel_BikeDetails.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));

		// Btn_Next is slid to local x 0 here and also scaled to 1 further down; the two tweens act
		// on different properties.
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x",0,"time",1,"islocal",true,"delay",0f,"easetype",iTween.EaseType.easeOutExpo));
		// The negative x scale mirrors this button horizontally while it grows.
		iTween.ScaleTo(Btn_NextBike.gameObject,iTween.Hash("x",-1,"y",1.1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_PrevBike.gameObject,iTween.Hash("x",1,"y",1.1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));

		iTween.ScaleTo(Btn_Buy.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Next.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Share.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(SocialButton.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		SocialButton.SetActive(true);

		iTween.ScaleTo(Btn_Bike_2_Timer.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_2_IAP.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_5_Timer.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_5_IAP.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_7_Timer.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_7_IAP.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));

		iTween.ScaleTo(SideBar.gameObject,iTween.Hash("x",1,"y",1,"time",0.15,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(TopBar.gameObject,iTween.Hash("x",1,"y",1,"time",0.15,"delay",0f,"easetype",iTween.EaseType.linear));
		AlphaScript.AlphFade(BikeLock.gameObject,0.55f,2f,0f,iTween.EaseType.linear,true);
		iTween.ScaleTo(Panel_Coins.gameObject,iTween.Hash("x",1,"y",1,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));

		// The coin total is written once, when the screen opens.
		txt_UpgateCoinsTotal_top.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();

		// Invoke finds the method by its name string, so renaming CheckIAPPopup would stop the
		// call without any compile error.
		Invoke ("CheckIAPPopup",1f);
	}


	void CheckIAPPopup(){
		// Everything counts as unlocked only when the saved string is exactly fifteen '1'
		// characters; any other length or content counts as not unlocked.
		bool isUnlockedAll = PlayerPrefs.GetString (MyGamePrefs.Unlkd_Bikes) == "111111111111111";
		// The counter rises on each Upgrade_In, so the popup appears on openings where it is a
		// multiple of 5, such as 5, 10 and 15.
		if (!isUnlockedAll && MyGamePrefs.UpgradeSelectionOpened % 5 == 0) {
			MenuManager.myScript.TextCost_UnlockAllBikesPopup.text = 
				PlayerPrefs.GetString (AdsManager.Instance.productIds [6].id,"Buy");
			MenuManager.myScript.UnlockAllBikesPopup.SetActive (true);
		}
	}


	public void Upgrade_Out(){

		// The button is hidden directly, whatever state Btn_UnlockAllBikes left it in.
		UnlockAllBikes.SetActive(false);
		
		AlphaScript.AlphFade(Ttl.gameObject,0f,0.5f,0f,iTween.EaseType.linear,true);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0f,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-1500,"time",0.5,"islocal",true,"delay",0f,"easetype",iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panel_BikeDetails.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0.2,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x",1500,"time",0.5,"islocal",true,"delay",0f,"easetype",iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Btn_NextBike.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_PrevBike.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0f,"easetype",iTween.EaseType.linear));
		AlphaScript.AlphFade(BikeLock.gameObject,0f,0.5f,0f,iTween.EaseType.linear,true);
		// Passes the saved selected bike index to UpgradeManager.Check_Bike while the exit tweens
		// run.
		UpgradeManager.myScript.Check_Bike (PlayerPrefs.GetInt (MyGamePrefs.Selected_Bike));

		iTween.ScaleTo(Btn_Buy.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Next.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Share.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(SocialButton.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0f,"easetype",iTween.EaseType.linear));
		// The button is deactivated right after its shrink tween starts, so it disappears at once
		// instead of visibly shrinking.
		SocialButton.SetActive(false);
		iTween.ScaleTo(Panel_Coins.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0f,"easetype",iTween.EaseType.linear));

		// With zero duration, these timer and purchase buttons shrink to nothing immediately
		// instead of over half a second like the rest.
		iTween.ScaleTo(Btn_Bike_2_Timer.gameObject,iTween.Hash("x",0,"y",0,"time",0f,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_2_IAP.gameObject,iTween.Hash("x",0,"y",0,"time",0f,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_5_Timer.gameObject,iTween.Hash("x",0,"y",0,"time",0f,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_5_IAP.gameObject,iTween.Hash("x",0,"y",0,"time",0f,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_7_Timer.gameObject,iTween.Hash("x",0,"y",0,"time",0f,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Bike_7_IAP.gameObject,iTween.Hash("x",0,"y",0,"time",0f,"delay",0f,"easetype",iTween.EaseType.linear));


		iTween.ScaleTo(SideBar.gameObject,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(TopBar.gameObject,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype",iTween.EaseType.linear));


	}

}
