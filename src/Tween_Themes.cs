/*
 * Animates the theme-selection screen in and out and shows lock overlays and an unlock-all button
 * according to saved player preferences. Themes_In marks this page in MenuManager, slides the
 * buttons and icon panels to on-screen x positions and scales the content up in a staggered
 * cascade. It then schedules the unlock-button check and refreshes the lock overlays. Themes_Out
 * moves and scales the same objects away and hides the overlays at once. Awake stores the instance
 * in myScript so other scripts can reach these methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class Tween_Themes : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it is null until an instance has woken; a later instance overwrites
	/// it.
	/// </summary>
	public static Tween_Themes myScript;

	public GameObject BG_MissionSel;
	public GameObject Ttl, Btn_Back, Icon, Btn_Next;
	public GameObject Panel_Themes, Panel_City, Panel_Hw, Panel_Snow, Panel_Desert;
	public GameObject Btn_Day, Btn_Evng, Btn_Night, Icon_Way;
	public GameObject Panel_IconsTheme, Panel_IconsThemeTime;

	public GameObject TopBar, SideBar, BG_Extra, BG_Mode_Extra;
	public GameObject PanelCoins;
	public GameObject Btn_UnlockAllLevels, Text_SelectYourWay; 
	public GameObject HighwayLock, SnowlandLock, DesertLock;
	void Awake(){
		myScript = this;	
	}
	public void Themes_In(){
		// Records the theme screen as MenuManager's previous page before any animation starts.
		MenuManager.myScript.previousPage = MenuManager.Pages.ThemeSelection;
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-475,"time",1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x",422,"time",1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutExpo));

		// The panels use delays of 0.1 to 0.4 s and the time buttons 0.5 to 0.7 s, so each pops in
		// after the last; with 1 s durations the cascade ends at about 1.7 s.
		iTween.ScaleTo(Panel_City.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.1,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Panel_Hw.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.2,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Panel_Snow.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.3,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Panel_Desert.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.4,"easetype", iTween.EaseType.easeOutBounce));	

		iTween.ScaleTo(Btn_Day.gameObject, iTween.Hash("x",1,"y",1,"time",1,"delay",0.5,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Btn_Evng.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.6,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Btn_Night.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.7,"easetype", iTween.EaseType.easeOutBounce));	

		AlphaScript.AlphFade(BG_MissionSel.gameObject, 0.5f, 1f, 0f, iTween.EaseType.linear, true);

		iTween.MoveTo(Panel_IconsTheme.gameObject,iTween.Hash("x",82,"time",1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Panel_IconsThemeTime.gameObject,iTween.Hash("x",286,"time",1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutExpo));

		// The backgrounds and bars use a 0.15 s linear scale with no delay, so the frame appears
		// before the bouncing content.
		iTween.ScaleTo(BG_Extra.gameObject, iTween.Hash("x",1,"y",1,"time",0.15f,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(BG_Mode_Extra.gameObject, iTween.Hash("x",1,"y",1,"time",0.15f,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(TopBar.gameObject, iTween.Hash("x",1,"y",1,"time",0.15f,"delay",0,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(SideBar.gameObject, iTween.Hash("x",1,"y",1,"time",0.15f,"delay",0,"easetype", iTween.EaseType.linear));

		// The 0.65 s delay matches the Invoke below, so the coins panel, the prompt and the unlock
		// button appear together.
		iTween.ScaleTo(PanelCoins.gameObject, iTween.Hash("x",1,"y",1,"time",0.15f,"delay",0.65f,"easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo(Text_SelectYourWay.gameObject, iTween.Hash("x",1,"y",1,"time",0.15f,"delay",0.65f,"easetype", iTween.EaseType.easeOutBack));

		// Invoke finds the method by its name string, so renaming ShowUnlockAllLevelsBtn without
		// changing this string means the button never appears.
		Invoke("ShowUnlockAllLevelsBtn",0.65f);

		// The lock overlays are set straight away rather than after the animations.
		CheckThemesLock ();
	}
	/// <summary>
	/// A lock shows only when its stored status is exactly "false". Any other value, including a
	/// key never saved (GetString then returns its default), hides the lock.
	/// </summary>
	public void CheckThemesLock(){

		if(PlayerPrefs.GetString(MyGamePrefs.HighWayStatus) == "false"){
			HighwayLock.SetActive (true);
		} else {
			HighwayLock.SetActive (false);
		}

		if(PlayerPrefs.GetString(MyGamePrefs.SnowLandStatus) == "false"){
			SnowlandLock.SetActive (true);
		} else {
			SnowlandLock.SetActive (false);
		}

		if(PlayerPrefs.GetString(MyGamePrefs.DesertStatus) == "false"){
			DesertLock.SetActive (true);
		} else {
			DesertLock.SetActive (false);
		}
	}
	/// <summary>
	/// Reverses Themes_In: items move to x of -1500 or 1500 and scale to 0, and most start with no
	/// delay.
	/// </summary>
	public void Themes_Out(){

		// The Back and Next buttons leave in 0.5 s, half their 1 s entry time.
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-1500,"time",0.5,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x",1500,"time",0.5,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutExpo));

		iTween.ScaleTo(Panel_City.gameObject, iTween.Hash("x",0,"y",0,"time",1.0f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Panel_Hw.gameObject, iTween.Hash("x",0,"y",0,"time",1.0f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Panel_Snow.gameObject, iTween.Hash("x",0,"y",0,"time",1.0f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Panel_Desert.gameObject, iTween.Hash("x",0,"y",0,"time",1.0f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));	

		iTween.ScaleTo(Btn_Day.gameObject, iTween.Hash("x",0,"y",0,"time",0.25,"delay",0,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Btn_Evng.gameObject, iTween.Hash("x",0,"y",0,"time",0.25,"delay",0,"easetype", iTween.EaseType.easeOutBounce));	
		iTween.ScaleTo(Btn_Night.gameObject, iTween.Hash("x",0,"y",0,"time",0.25,"delay",0,"easetype", iTween.EaseType.easeOutBounce));	

		iTween.MoveTo(Panel_IconsTheme.gameObject,iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Panel_IconsThemeTime.gameObject,iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutExpo));

		iTween.ScaleTo(BG_Extra.gameObject, iTween.Hash("x",0,"y",0,"time",0.15f,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(BG_Mode_Extra.gameObject, iTween.Hash("x",0,"y",0,"time",0.15f,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(TopBar.gameObject, iTween.Hash("x",0,"y",0,"time",0.15f,"delay",0,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(SideBar.gameObject, iTween.Hash("x",0,"y",0,"time",0.15f,"delay",0,"easetype", iTween.EaseType.linear));

		// The coins panel and prompt wait 0.5 s and then shrink with easeInBack, while everything
		// else starts at once.
		iTween.ScaleTo(PanelCoins.gameObject, iTween.Hash("x",0,"y",0,"time",0.15f,"delay",0.5f,"easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo(Text_SelectYourWay.gameObject, iTween.Hash("x",0,"y",0,"time",0.15f,"delay",0.5f,"easetype", iTween.EaseType.easeInBack));
		Btn_UnlockAllLevels.SetActive (false);

		// The locks are deactivated instantly rather than scaled, so they vanish while the panels
		// are still shrinking.
		HighwayLock.SetActive (false);
		SnowlandLock.SetActive (false);
		DesertLock.SetActive (false);
	}
	/// <summary>
	/// Only enables the button; Themes_Out hides it. It shows for any stored mission count except
	/// exactly 20. For example, 19 shows it, and so does a missing key, because GetInt then returns
	/// 0.
	/// </summary>
	void ShowUnlockAllLevelsBtn(){
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 20){
			Btn_UnlockAllLevels.SetActive(true);
		}
	}
}
