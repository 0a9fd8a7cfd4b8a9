/*
 * Runs the main menu scene. Awake writes first-run defaults to PlayerPrefs: 100 coins, mission 1,
 * level string "111", one high score per mission, mode and theme lock flags, and steering mode. It
 * also picks the welcome or daily bonus canvas. Start resets the mode, theme and time-of-day picks
 * to 1 and then shows either the mode panel or the upgrade page. From there Check_ModeNext,
 * BtnAct_Play and BtnAct_NextUpgrade lead to a scene load. Career and daily missions decode the
 * Level_Details string, while the other modes map Count_Theme and Count_ThemeTime to a ThemeNames
 * entry, and in both cases the scene name goes to LoadingManager.SceneName before "Loading" opens.
 */
#region Header
using System.Linq;
using System.Text;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
#endregion

public class MenuManager : MonoBehaviour {
	
	/// <summary>
	/// Awake sets this to the current instance, so other scripts reach the menu through it, and it
	/// points at whichever MenuManager woke last.
	/// </summary>
	public static MenuManager myScript;



	public GameObject[] Bikes;

	public enum Pages{MenuPage, Upgradepage,ModeSelection,ThemeSelection};

	public Pages previousPage;


	
	public bool Is_LookAtBike;


	
	/// <summary>
	/// Selected theme, counted from 1; Load_Theme handles 1 to 4, and the Highway, Snowland and
	/// Desert clicks set 2, 3 and 4.
	/// </summary>
	public int Count_Theme;


	/// <summary>
	/// Selected time of day, counted from 1; Load_Theme handles 1 to 3.
	/// </summary>
	public int Count_ThemeTime;

	[HideInInspector]
	public Color Color_Sel;

	[HideInInspector]
	public Color Color_UnSel;

	
	public GameObject[] Icons_GameMode;
	/// <summary>
	/// Selected game mode, counted from 1: Check_ModeNext maps 1 to career, 2 to endless, 3 to time
	/// trial and 4 to free ride. DailyMissionsClick stores 5 in prefs without changing this field.
	/// </summary>
	public int Count_GameMode=1;
	public GameObject[] Icons_GModeShow;
	
	/// <summary>
	/// Coin total cached from PlayerPrefs; Check_Coins starts its count animation from the old
	/// value of this field.
	/// </summary>
	public int TotalCoins;
	public Text[] Text_TotalCoins;

	public GameObject Btn_1WayMode, Btn_2WayMode;

	public Sprite[] WayModeSpties;

	public GameObject[] Icons_WayModeShow, Icons_WayModeGlow;

	public Image[] Icon_Themes;                                     
	public GameObject[] Icon_ThemesShow;

	public Image[] Icon_ThemeTime;                              
	public GameObject[] Icon_ThemeTimeShow;

	public GameObject BikeIcon_Show;

	public Sprite[] BikeIcons;

	public Text Text_MissionNo, Text_Task1, Text_Task2;

	public string[] Task1Strings;


	public GameObject[] BtnImage;
	public Sprite[] BtnImages_Grey, BtnImages_Yellow;
	public Text[] Btn_OptTtls;
	public Image[] Btn_OptIcons;
	public Text txt_SignIn;

	public Text txt_TotalCoins_menu;

	[HideInInspector]
	public Color Color_Yellow;

	public GameObject UnlockAllLevelsPopup;
	public GameObject UnlockAllBikesPopup;
	public Text TextCost_UnlockAllLevelsPopup;
	public Text TextCost_UnlockAllBikesPopup;

	public GameObject Canvas_DailyBonus;
	public GameObject Canvas_WelcomeBonus;

	public enum GameMenuState{Menu,Settinngs,Store,Pack,Upgrade};

	public GameObject offerPopup;
	public Text Text_OfferPopupCost;

	public GameMenuState GameStateAt;

	/// <summary>
	/// Indexed by mission number minus one; Assign_Level shows x when the mission is the highest
	/// unlocked one and y otherwise.
	/// </summary>
	public Vector2[] MissionRewards;

	void Awake(){
		myScript=this;

		// A first launch has no WelcomeBonusStatus key, so it shows the welcome bonus and writes
		// the key; later launches show the daily bonus canvas instead.
		if(!PlayerPrefs.HasKey(MyGamePrefs.WelcomeBonusStatus)){
			Canvas_WelcomeBonus.SetActive(true);
			PlayerPrefs.SetString(MyGamePrefs.WelcomeBonusStatus,"true");
		}else{
			Canvas_DailyBonus.SetActive(true);
		}
		if(!PlayerPrefs.HasKey(MyGamePrefs.Total_Coins))
		{
			PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,100);
		}

		if(!PlayerPrefs.HasKey(MyGamePrefs.Unlkd_Missions)){
			PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions,1);
		}
		// The three digits are read by Check_LevelDetails as area, time of day and way type, so
		// "111" means City_Day with way type 1.
		if(!PlayerPrefs.HasKey(MyGamePrefs.Level_Details)){
			PlayerPrefs.SetString(MyGamePrefs.Level_Details,"111");
		}


		// Each mission without a high score key gets one at 0, so later reads find a stored value.
		for (int y = 0; y < MyGamePrefs.MissionHS.Length; y++) {
			if(!PlayerPrefs.HasKey(MyGamePrefs.MissionHS[y])){
				PlayerPrefs.SetInt(MyGamePrefs.MissionHS[y],0);
			}
		}

		// The menu starts with one-way selected, which also sets MyGamePrefs.IsSingleWay and
		// Sel_WayType.
		Check_WayMode(1);

		if (AdsManager.Instance != null) {
			UpdatePlayGamesText(PlayGameServicesHandler.Instance.IsSignedIn());
		}

		SetModeThemeStatus();

		// The first run stores AccelerationType by its enum name so the else branch can Parse it
		// back; Enum.Parse throws if the stored text is not a SteeringModes name.
		if (!PlayerPrefs.HasKey (MyGamePrefs.SteeringMode)) {
			PlayerPrefs.SetString (MyGamePrefs.SteeringMode, SteeringModes.AccelerationType.ToString ());
			MyGamePrefs.steeringMode = SteeringModes.AccelerationType;
		} else {
			// Later starts read the saved steering mode back.
			MyGamePrefs.steeringMode = (SteeringModes)System.Enum.Parse (typeof(SteeringModes), PlayerPrefs.GetString (MyGamePrefs.SteeringMode));
		}
	}



	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the sign-in label updated only while
	/// this object is enabled, and the static event drops it afterwards.
	/// </summary>
	void OnEnable(){
		PlayGameServicesHandler.PlayGamesSignInEvent+=UpdatePlayGamesText;
	}

	void OnDisable(){
		PlayGameServicesHandler.PlayGamesSignInEvent-=UpdatePlayGamesText;
	}
	
	
	/// <summary>
	/// Start runs after Awake. Each menu load resets all three picks to 1 and writes
	/// Selected_GameMode and Selected_MissionNo as 1 to match.
	/// </summary>
	void Start() {
		Count_GameMode=1;
		Check_Mode(Count_GameMode);

		Count_Theme = 1;
		Check_Theme (Count_Theme);

		Count_ThemeTime = 1;
		Check_ThemeTime(Count_ThemeTime);

		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode,Count_GameMode);

		PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo,1);

		// TotalCoins is loaded before Check_Coins, so this first animation runs from the stored
		// value to itself and shows no visible count.
		TotalCoins=PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);
		Check_Coins();

		if (MyGamePrefs.OpenUpgradeFromLevelComplete) {
			// Next on the level complete screen comes back to the garage, on the highest unlocked mission.
			MyGamePrefs.OpenUpgradeFromLevelComplete = false;
			// The cap keeps Task1Strings[_levelnum-1] in range; for example, 12 unlocked missions
			// with 10 task strings opens mission 10.
			Assign_Level(Mathf.Min(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions), Task1Strings.Length));
			BtnAct_Play();
		} else {
			Tween_Mode.myScript.GameMode_In();
		}

		if (AdsManager.Instance != null) {
			AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
		}
	}

	void Update() {
		// The phone's back key on the menu asks to quit.
		if (Input.GetKeyDown(KeyCode.Escape) && AdsManager.Instance != null) {
			AdsManager.Instance.ShowAlertDialog("Do you want to quit the game?", "Yes", "No", AlertType.Quit);
		}
	}

	/// <summary>
	/// The label only changes when AdsManager.Instance exists.
	/// </summary>
	void UpdatePlayGamesText (bool isSignedIn)
	{
		if (AdsManager.Instance != null) {
			if (isSignedIn) {
				txt_SignIn.text ="Sign Out";
			} else {
				txt_SignIn.text ="Sign In";
			}
		}
	}


	/// <summary>
	/// Every coin label is set to the stored total at once. An iTween value tween then runs from
	/// the old cached TotalCoins to the new total over animTime seconds and calls Load_Coins on
	/// each update. Change the stored total first and call this before touching TotalCoins, because
	/// the old cache is the start value.
	/// </summary>
	public void Check_Coins(float animTime=2f){
		int CompareInt=TotalCoins;
		
		TotalCoins=PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);
	 
		for (int t=0; t<Text_TotalCoins.Length; t++) {
			Text_TotalCoins[t].text=""+TotalCoins;
		}

		iTween.ValueTo(gameObject, iTween.Hash("from", CompareInt, "to", TotalCoins, "time",animTime, "delay", 0, "easetype", iTween.EaseType.linear,"onupdate","Load_Coins","oncomplete","ImageFillAmountN","oncompletetarget",gameObject));

	}

	/// <summary>
	/// This is the tween's update callback and writes the passed count into every coin label.
	/// </summary>
	public void Load_Coins(int TempCoins){
		for (int t=0; t<Text_TotalCoins.Length; t++) {
			Text_TotalCoins[t].text=""+TempCoins;
		}
	}


	/// <summary>
	/// Career (mode 1) leaves the mission selection panel and the other modes leave the theme
	/// panel; both then open the upgrade page and set Is_LookAtBike.
	/// </summary>
	public void BtnAct_Play(){

		if (Count_GameMode == 1) {
			Tween_Mode.myScript.MissionSel_Out();
		} else {
			
			Tween_Themes.myScript.Themes_Out();
		}

		Tween_Upgrade.myScript.Upgrade_In();
		Is_LookAtBike=true;
	}

	/// <summary>
	/// Career goes through the Level_Details string and the other modes through the theme and time
	/// picks. Set_BikeDetails still runs in the menu, because SceneManager.LoadScene finishes its
	/// load in a later frame.
	/// </summary>
	public void BtnAct_NextUpgrade(){
		Tween_Upgrade.myScript.Upgrade_Out();

		if (Count_GameMode == 1) {
			Load_GameForMissions ();
		} else {
			
			Load_Theme ();
		} 

		UpgradeManager.myScript.Set_BikeDetails ();

	}



	/// <summary>
	/// TempCount counts from 1. Button TempCount-1 gets its yellow sprite with black text and icon,
	/// and each other button gets grey with white; for example, 2 highlights index 1. The sprite,
	/// title and icon arrays must be at least as long as BtnImage.
	/// </summary>
	public void Check_OptBtns(int TempCount){

		for (int i=0; i<BtnImage.Length; i++) {
			if(i==TempCount-1){
				
				BtnImage[TempCount-1].GetComponent<Image>().sprite=BtnImages_Yellow[TempCount-1];
				
				Btn_OptTtls[TempCount-1].color=Color.black;
				Btn_OptIcons[TempCount-1].color=Color.black;
				
			}else{
				BtnImage[i].GetComponent<Image>().sprite=BtnImages_Grey[i];
				
				Btn_OptTtls[i].color=Color.white;
				Btn_OptIcons[i].color=Color.white;
			}
		}
	}

	public void BtnAct_Opt(){
		Tween_Mode.myScript.GameMode_Out();
		Tween_Opt.myScript.Options_In();

	}


	/// <summary>
	/// Count counts from 1. Icon Count-1 gets Color_Sel and its show object, and the rest get
	/// Color_UnSel. A value outside 1 to Length leaves every icon unselected, and Icons_GModeShow
	/// must be as long as Icons_GameMode.
	/// </summary>
	public void Check_Mode(int Count){
		Count_GameMode=Count;

		for (int c=0; c<Icons_GameMode.Length; c++) {
			if(c==Count_GameMode-1){                           
				
				Icons_GameMode[c].GetComponent<Image>().color=Color_Sel;
				Icons_GModeShow[c].gameObject.SetActive(true);

			}else{
				Icons_GameMode[c].GetComponent<Image>().color=Color_UnSel;
				Icons_GModeShow[c].gameObject.SetActive(false);

			}

		}

	}

	/// <summary>
	/// This is the same highlight as Check_Mode, applied to the theme icons and their show objects.
	/// </summary>
	public void Check_Theme(int Count){
		Count_Theme=Count;

		for (int c=0; c<Icons_GameMode.Length; c++) {
			if(c==Count_Theme-1){                           
				
				Icon_Themes[c].GetComponent<Image>().color=Color_Sel;
				Icon_ThemesShow[c].gameObject.SetActive(true);

			}else{
				Icon_Themes[c].GetComponent<Image>().color=Color_UnSel;
				Icon_ThemesShow[c].gameObject.SetActive(false);
			
			}

		}

	}


	/// <summary>
	/// Count_GameMode 1 opens mission selection, and 2 to 4 open the theme panel. Each case sets
	/// selectedMode, and any other value does nothing.
	/// </summary>
	public void Check_ModeNext(){
		switch(Count_GameMode){

		case 1:
			Tween_Mode.myScript.ModePanles_Out();
			Tween_Mode.myScript.MissionSel_In();
			// This opens the selection on the highest unlocked mission that exists.
			Assign_Level(Mathf.Min(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions), Task1Strings.Length));
			MyGamePrefs.selectedMode = SelectedMode.Career;
			break;
		case 2:
			Tween_Mode.myScript.ModePanles_Out();
			Tween_Themes.myScript.Themes_In();
			MyGamePrefs.selectedMode = SelectedMode.Endless;
			
			break;
		case 3:
			Tween_Mode.myScript.ModePanles_Out();
			Tween_Themes.myScript.Themes_In();
			MyGamePrefs.selectedMode = SelectedMode.TimeTrail;
			
			break;
		case 4:
			Tween_Mode.myScript.ModePanles_Out();
			Tween_Themes.myScript.Themes_In();
			MyGamePrefs.selectedMode = SelectedMode.FreeRide;
			
			break;
			
		}


	}

	/// <summary>
	/// The string replaces Level_Details, which Check_LevelDetails reads on the next mission load.
	/// </summary>
	public void Load_Mission(string _leveldetails){
		PlayerPrefs.SetString(MyGamePrefs.Level_Details,_leveldetails);


	}

	/// <summary>
	/// _levelnum counts from 1 and must index Task1Strings and MissionRewards. For example, with 3
	/// unlocked, level 3 shows MissionRewards[2].x and level 2 shows MissionRewards[1].y.
	/// </summary>
	public void Assign_Level(int _levelnum){

		PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo,_levelnum);
		Text_MissionNo.text="Mission "+_levelnum;
		Text_Task1.text=""+Task1Strings[_levelnum-1];

		if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == _levelnum) {
			Text_Task2.text="Complete the Mission To Get "+MissionRewards[_levelnum-1].x+" Coins";
		} else if (PlayerPrefs.GetInt (MyGamePrefs.Unlkd_Missions) - 1 == _levelnum) {
			Text_Task2.text="Complete the Mission To Get "+MissionRewards[_levelnum-1].y+" Coins";
		} else {
			Text_Task2.text="Complete the Mission To Get "+MissionRewards[_levelnum-1].y+" Coins";
		}
		

		iTween.ShakePosition(Text_MissionNo.gameObject, iTween.Hash("x",20,"time",0.25f,"delay",0,"easetype",iTween.EaseType.linear));


		// iTween adds a component while a tween runs, so no new bounce starts while one is still
		// playing on Panel_Task1.
		if (Tween_Mode.myScript.Panel_Task1.gameObject.GetComponent<iTween>() == null ) {
			iTween.ScaleFrom(Tween_Mode.myScript.Panel_Task1.gameObject,iTween.Hash("x",0,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleFrom(Tween_Mode.myScript.Panel_Task2.gameObject,iTween.Hash("x",0,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeOutBounce));
		}

		LevelDetails.myScript.Check_SelMission ();
	}

	/// <summary>
	/// Daily missions (game mode 5): plays the first daily mission not yet cleared.
	/// </summary>
	public void DailyMissionsClick(){
		// The first daily visit starts progress at 1.
		if (!PlayerPrefs.HasKey(MyGamePrefs.Unlkd_DailyMissions)) {
			PlayerPrefs.SetInt(MyGamePrefs.Unlkd_DailyMissions, 1);
		}
		// The cap keeps the index in range, so 8 unlocked with 5 daily levels replays level 5.
		int mission = Mathf.Min(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions), MyGamePrefs.DailyMissionsLevels.Length);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, 5);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, mission);
		// The daily level string overwrites Level_Details, so the career loader opens that level's
		// scene.
		Load_Mission(MyGamePrefs.DailyMissionsLevels[mission - 1]);
		Load_GameForMissions();
	}

	public void Load_GameForMissions()
	{
		Check_LevelDetails ();

	}

	/// <summary>
	/// Character 0 is the area (1 City, 2 HighWay, 3 SnowLand, 4 Desert), 1 is the time (1 Day, 2
	/// Evng, 3 Night) and 2 is the way type (1 or 2); for example, "232" loads HighWay_Night with
	/// Sel_WayType 2. A string shorter than three characters throws. An unmatched area or time
	/// digit loads nothing, and any other way digit keeps the previous Sel_WayType.
	/// </summary>
	void Check_LevelDetails(){

		char[] charArray = PlayerPrefs.GetString(MyGamePrefs.Level_Details).ToCharArray();
		
		
		if (charArray[2]=='1') {

			MyGamePrefs.Sel_WayType=1;	
			
		}else if (charArray[2]=='2') {
			MyGamePrefs.Sel_WayType=2;       
		}

		if(charArray[0]=='1'){
			if(charArray[1]=='1'){

				LoadingManager.SceneName = "City_Day";
				SceneManager.LoadScene ("Loading");
			}else if(charArray[1]=='2'){
				LoadingManager.SceneName = "City_Evng";
				SceneManager.LoadScene ("Loading");
				
			}else if(charArray[1]=='3'){
				LoadingManager.SceneName = "City_Night";
				SceneManager.LoadScene ("Loading");
			}
		}else if(charArray[0]=='2'){
			if(charArray[1]=='1'){

				LoadingManager.SceneName = "HighWay_Day";
				SceneManager.LoadScene ("Loading");
			}else if(charArray[1]=='2'){
				LoadingManager.SceneName = "HighWay_Evng";
				SceneManager.LoadScene ("Loading");
				
			}else if(charArray[1]=='3'){
				LoadingManager.SceneName = "HighWay_Night";
				SceneManager.LoadScene ("Loading");
			}
		}else if(charArray[0]=='3'){
			if(charArray[1]=='1'){

				LoadingManager.SceneName = "SnowLand_Day";
				SceneManager.LoadScene ("Loading");
			}else if(charArray[1]=='2'){
				LoadingManager.SceneName = "SnowLand_Evng";
				SceneManager.LoadScene ("Loading");
				
			}else if(charArray[1]=='3'){
				LoadingManager.SceneName = "SnowLand_Night";
				SceneManager.LoadScene ("Loading");
			}
		}else if(charArray[0]=='4'){
			if(charArray[1]=='1'){

				LoadingManager.SceneName = "Desert_Day";
				SceneManager.LoadScene ("Loading");
			}else if(charArray[1]=='2'){
				LoadingManager.SceneName = "Desert_Evng";
				SceneManager.LoadScene ("Loading");
				
			}else if(charArray[1]=='3'){
				LoadingManager.SceneName = "Desert_Night";
				SceneManager.LoadScene ("Loading");
			}
		}


		if (SoundsManager.myScript != null) {
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_Menu,0.2f,2f,0f,iTween.EaseType.linear);
		}



	}

	public void Social_In(){
		Tween_Social.myScript.Panel_IN ();

	}

	/// <summary>
	/// The closing panel rereads the stored total into the menu coin label.
	/// </summary>
	public void Social_Out(){
		Tween_Social.myScript.Panel_out ();

		txt_TotalCoins_menu.text = ""+ PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);

	}

	/// <summary>
	/// 1 selects one-way with sprites 1 and 2, and 2 selects two-way with sprites 0 and 3; each
	/// also switches the show icons, glows, colors and IsSingleWay. Sel_WayType takes TempCount
	/// even when neither branch ran.
	/// </summary>
	public void Check_WayMode(int TempCount){

		if (TempCount == 1) {
			Btn_1WayMode.GetComponent<Image>().sprite=WayModeSpties[1];
			Btn_2WayMode.GetComponent<Image>().sprite=WayModeSpties[2];

			Icons_WayModeShow[0].gameObject.SetActive(true);
			Icons_WayModeShow[1].gameObject.SetActive(false);
			MyGamePrefs.IsSingleWay=true;
			Icons_WayModeGlow[0].SetActive(true);
			Icons_WayModeGlow[1].SetActive(false);

			Btn_1WayMode.GetComponent<Image>().color=Color_Sel;
			Btn_2WayMode.GetComponent<Image>().color=Color_UnSel;

		}else if (TempCount == 2) {
			Btn_1WayMode.GetComponent<Image>().sprite=WayModeSpties[0];
			Btn_2WayMode.GetComponent<Image>().sprite=WayModeSpties[3];

			Icons_WayModeShow[0].gameObject.SetActive(false);
			Icons_WayModeShow[1].gameObject.SetActive(true);
			MyGamePrefs.IsSingleWay=false;
			Icons_WayModeGlow[0].SetActive(false);
			Icons_WayModeGlow[1].SetActive(true);
			Btn_1WayMode.GetComponent<Image>().color=Color_UnSel;
			Btn_2WayMode.GetComponent<Image>().color=Color_Sel;


		}


		MyGamePrefs.Sel_WayType=TempCount;
	}

	/// <summary>
	/// This is the same highlight as Check_Mode, for the time-of-day icons, bounded by
	/// Icon_ThemeTime's length.
	/// </summary>
	public void Check_ThemeTime(int Count){
		Count_ThemeTime=Count;

		for (int c=0; c<Icon_ThemeTime.Length; c++) {
			if(c==Count_ThemeTime-1){                           
				
				Icon_ThemeTime[c].GetComponent<Image>().color=Color_Sel;
				Icon_ThemeTimeShow[c].gameObject.SetActive(true);
				
			}else{
				Icon_ThemeTime[c].GetComponent<Image>().color=Color_UnSel;
				Icon_ThemeTimeShow[c].gameObject.SetActive(false);
				
			}
			
		}
		
	}



	/// <summary>
	/// The chosen ThemeNames index is (Count_Theme-1)*3 + (Count_ThemeTime-1); for example, theme 2
	/// at time 3 gives 5 and theme 4 at time 2 gives 10. Picks outside 1 to 4 and 1 to 3 load
	/// nothing, though the mode is still stored.
	/// </summary>
	public void Load_Theme(){


		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode,Count_GameMode);

		Debug.Log ("THeme Count " + Count_ThemeTime +"  Count theme "+ Count_Theme);

		if (Count_ThemeTime == 1) {

			if (Count_Theme == 1) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [0];
				SceneManager.LoadScene ("Loading");
			} else if (Count_Theme == 2) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [3];
				SceneManager.LoadScene ("Loading");
			} else if (Count_Theme == 3) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [6];
				SceneManager.LoadScene ("Loading");
			} else if (Count_Theme == 4) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [9];
				SceneManager.LoadScene ("Loading");
			}

		} else if (Count_ThemeTime == 2) {

			if (Count_Theme == 1) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [1];
				SceneManager.LoadScene ("Loading");
			} else if (Count_Theme == 2) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [4];
				SceneManager.LoadScene ("Loading");
			} else if (Count_Theme == 3) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [7];
				SceneManager.LoadScene ("Loading");
			}else if (Count_Theme == 4) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [10];
				SceneManager.LoadScene ("Loading");
			}

		} else if (Count_ThemeTime == 3) {

			if (Count_Theme == 1) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [2];
				SceneManager.LoadScene ("Loading");
			} else if (Count_Theme == 2) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [5];
				SceneManager.LoadScene ("Loading");
			} else if (Count_Theme == 3) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [8];
				SceneManager.LoadScene ("Loading");
			}else if (Count_Theme == 4) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [11];
				SceneManager.LoadScene ("Loading");
			}

		} 

	}



	#region UnBlock_AllLevelsPopup

	/// <summary>
	/// Closing only deactivates the popup.
	/// </summary>
	public void IAP_UnlockAllLevels_Close() {
		UnlockAllLevelsPopup.SetActive (false);
	}

	public void IAP_UnlockAllBikes_Close() {
		UnlockAllBikesPopup.SetActive (false);
	}

	#endregion


	/// <summary>
	/// Missing lock flags are created as "false". The click handlers below treat any other value as
	/// unlocked.
	/// </summary>
	void SetModeThemeStatus (){
		if(!PlayerPrefs.HasKey(MyGamePrefs.EndlessStatus)){
			PlayerPrefs.SetString(MyGamePrefs.EndlessStatus,"false");
		}
		if(!PlayerPrefs.HasKey(MyGamePrefs.TimeTrailStatus)){
			PlayerPrefs.SetString(MyGamePrefs.TimeTrailStatus,"false");
		}
		if(!PlayerPrefs.HasKey(MyGamePrefs.FreeRideStatus)){
			PlayerPrefs.SetString(MyGamePrefs.FreeRideStatus,"false");
		}

		if(!PlayerPrefs.HasKey(MyGamePrefs.HighWayStatus)){
			PlayerPrefs.SetString(MyGamePrefs.HighWayStatus,"false");
		}
		if(!PlayerPrefs.HasKey(MyGamePrefs.SnowLandStatus)){
			PlayerPrefs.SetString(MyGamePrefs.SnowLandStatus,"false");
		}
		if(!PlayerPrefs.HasKey(MyGamePrefs.DesertStatus)){
			PlayerPrefs.SetString(MyGamePrefs.DesertStatus,"false");
		}
	}

	/// <summary>
	/// This only acts when the endless flag is not "false"; it then raises the panel and selects
	/// mode 2. The time trial and free ride handlers follow the same rule for modes 3 and 4.
	/// </summary>
	public void EndlessModeClick() {
		if (PlayerPrefs.GetString (MyGamePrefs.EndlessStatus) != "false") {
			Tween_Mode.myScript.Move_Panel_Up ();
			Check_Mode (2);
			MyGamePrefs.selectedMode = SelectedMode.Endless;
		}
	}
	public void TimeTrailModeClick() {
		if (PlayerPrefs.GetString (MyGamePrefs.TimeTrailStatus) != "false") {
			Tween_Mode.myScript.Move_Panel_Up ();
			Check_Mode (3);
			MyGamePrefs.selectedMode = SelectedMode.TimeTrail;
		}
	}
	public void FreeRideModeClick() {
		if (PlayerPrefs.GetString (MyGamePrefs.FreeRideStatus) != "false") {
			Tween_Mode.myScript.Move_Panel_Up ();
			Check_Mode (4);
			MyGamePrefs.selectedMode = SelectedMode.FreeRide;
		}
	}

	/// <summary>
	/// Theme clicks use the same flag rule. City (theme 1) has no flag here.
	/// </summary>
	public void HighwayThemeClick() {
		if (PlayerPrefs.GetString (MyGamePrefs.HighWayStatus) != "false") {		
			Check_Theme (2);
		}
	}
	public void SnowlandThemeClick() {
		if (PlayerPrefs.GetString (MyGamePrefs.SnowLandStatus) != "false") {		
			Check_Theme (3);
		}
	}
	public void DesertThemeClick() {
		if (PlayerPrefs.GetString (MyGamePrefs.DesertStatus) != "false") {		
			Check_Theme (4);
		}
	}

	/// <summary>
	/// The popup scales to full size and shows the text stored in PlayerPrefs under product 13's
	/// id, or "Buy" when none is stored.
	/// </summary>
	public void OfferBtnClick() {
		iTween.ScaleTo( offerPopup, iTween.Hash( "scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack ) );
		Text_OfferPopupCost.text = PlayerPrefs.GetString (AdsManager.Instance.productIds [13].id, "Buy");
	}

	/// <summary>
	/// The popup closes before the purchase, which only starts when Purchaser.Instance is set.
	/// </summary>
	public void OfferPopupBuyClick () {
		OfferPopupCloseClick ();
		if(Purchaser.Instance) {
			Purchaser.Instance.BuyProductID (13);
		}
	}

	/// <summary>
	/// The popup is scaled to zero rather than deactivated, so OfferBtnClick can scale it back up.
	/// </summary>
	public void OfferPopupCloseClick() {
		iTween.ScaleTo( offerPopup, iTween.Hash( "scale", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeInBack ) );
	}

}
