/*
 * Runs the mode-selection and mission-selection menu screens. It slides, scales and fades scene
 * objects with iTween and AlphaScript.AlphFade, and it shows or hides lock overlays and purchase
 * buttons based on values stored in PlayerPrefs. GameMode_In brings the mode screen in, bumps an
 * open counter and schedules three delayed checks with Invoke. GameMode_Out and ModePanles_Out
 * call CancelInvoke first, so those checks do not fire after the screen starts leaving.
 * Move_Panel_Up/Move_Panel_Down show and hide the one-way/two-way choice, and
 * MissionSel_In/MissionSel_Out do the same for the mission screen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Most transitions follow one pattern: an object is moved to an on-screen local x and back out to
/// x 1500, or scaled from 0 to 1 and back to 0. Keep each In and Out pair matched when adding
/// objects.
/// </summary>
public class Tween_Mode : MonoBehaviour {
  /// <summary>
  /// Set in Awake so other scripts can call these methods without a reference. If more than one
  /// instance wakes, the last one to run Awake is kept, and the field stays null until then.
  /// </summary>
  public static Tween_Mode myScript;

  /// <summary>
  /// Scene objects assigned in the inspector. Every one of them is dereferenced without a null
  /// check, so an unassigned slot throws when its method runs.
  /// </summary>
  public GameObject
    BG_MissionSel,
    Ttl,
    Btn_Back,
    Icon,
    Btn_Next,
    Btn_BackMS,
    Panel_BikeD,
    BikeIcon,
    Panel_ModeParent,
    Panel_Carrer,
    Panel_Endless,
    Panel_TimeTrail,
    Panel_FreeRide,
    Panel_Icons,
    Btn_1Way,
    Btn_2Way,
    Btn_1Way_Glow,
    Btn_2Way_Glow,
    SideBar,
    TopBar,
    BG_Extra,
    BG_Miss_Extra,
    BG_Miss_TopBar,
    Btn_Leaderboard,
    Btn_Achievement,
    Btn_Settings,
    Btn_MoreGames,
    Btn_Store,
    Btn_UnlockAllLevels,
    Panel_Coins,
    Text_SelectWay,
    Ttl_MS,
    Btn_Ride,
    Panel_Missions,
    Panel_Task1,
    Panel_Task2,
    Icon_GM,
    Icon_Way,
    Icon_Theme,
    Icon_ThemeTime,
    Icon_MissinoNo,
    Text_HighScore,
    Btn_UnlockAllMissions;

  /// <summary>
  /// Walked in array order by CheckLevelVisibility.
  /// </summary>
  public LevelDetails[] MissionDetails;
  /// <summary>
  /// Faded by MissionSel_In and MissionSel_Out only. ExtraBG_Mode below is the mode-screen
  /// counterpart.
  /// </summary>
  public GameObject ExtraBG;
  public GameObject ExtraBG_Mode;

  /// <summary>
  /// CheckModesLock turns the three lock overlays on or off, and GameMode_Out clears them all.
  /// ShowOfferBtn decides IAPOfferBtn, and both Out methods hide it.
  /// </summary>
  public GameObject EndlessLock, TimeTrailLock, FreeRideLock, IAPOfferBtn;

  void Awake(){
    myScript = this;
  }

  /// <summary>
  /// Entrance for the mode screen. Most animations start at once, but the four mode panels pop in
  /// with staggered delays: Career at 0.5 s, Endless at 0.6, TimeTrail at 0.7, FreeRide at 0.8.
  /// Each lasts 1 s, so the last bounce ends about 1.8 s after the call.
  /// </summary>
  public void GameMode_In(){

    // CheckIAPPopup reads this count one second later and opens its popup only when the count is a
    // multiple of five, for example on the 5th or 10th opening but not the 6th.
    MyGamePrefs.ModeSelectionOpened++;
    MenuManager.myScript.previousPage = MenuManager.Pages.ModeSelection;

    //Mode Buttons - In
    iTween.MoveTo(BikeIcon.gameObject, iTween.Hash("x",-365,"time",1.0f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));
    AlphaScript.AlphFade (Panel_BikeD.gameObject, 1f,1f,0.25f, iTween.EaseType.linear,true);
    iTween.MoveTo(Btn_Next.gameObject, iTween.Hash("x", 422.0f,"time",1.0f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    AlphaScript.AlphFade (ExtraBG_Mode.gameObject, 1f,0.5f,0f, iTween.EaseType.linear,true);

    //Bg In
    AlphaScript.AlphFade (SideBar.gameObject, 1f,0.5f,0f, iTween.EaseType.linear,true);
    iTween.ScaleTo(TopBar.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",0.15f,"delay",0.0f,"easetype", iTween.EaseType.easeOutBack));
    iTween.ScaleTo(BG_Extra.gameObject, iTween.Hash("x",1,"y",1.0f,"time",0f,"delay",0.0f,"easetype", iTween.EaseType.linear));

    //Mode
    iTween.ScaleTo(Panel_Carrer.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.5,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_Endless.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.6,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_TimeTrail.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.7,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_FreeRide.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.8,"easetype", iTween.EaseType.easeOutBounce));

    // The side buttons also stagger, from 0.5 s to 0.7 s for Panel_Coins, using easeOutBack
    // instead of a bounce.
    iTween.ScaleTo(Btn_Leaderboard.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.5,"easetype", iTween.EaseType.easeOutBack));
    iTween.ScaleTo(Btn_Achievement.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.55,"easetype", iTween.EaseType.easeOutBack));

    iTween.ScaleTo(Btn_Settings.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.55,"easetype", iTween.EaseType.easeOutBack));
    iTween.ScaleTo(Btn_MoreGames.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.6,"easetype", iTween.EaseType.easeOutBack));
    iTween.ScaleTo(Btn_Store.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.65,"easetype", iTween.EaseType.easeOutBack));
    iTween.ScaleTo(Panel_Coins.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",0.7,"easetype", iTween.EaseType.easeOutBack));

    //Icon
    iTween.MoveTo(Icon_GM.gameObject, iTween.Hash("x",-278,"time",1.0f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    //BG MISSION SEL
    AlphaScript.AlphFade (BG_MissionSel.gameObject, 0.5f, 1f,0f, iTween.EaseType.linear, true);

    // Runs right away rather than on a delay, so the lock overlays are already correct while the
    // panels scale in.
    CheckModesLock();

    // Invoke looks methods up by name string, so renaming ShowUnlockAllLevelsBtn, ShowOfferBtn or
    // CheckIAPPopup without updating these strings silently stops them from running. The 0.7 s
    // delay lines up with the end of the side-button stagger.
    Invoke("ShowUnlockAllLevelsBtn", 0.7f);
    Invoke("ShowOfferBtn", 0.7f);

    // The popup check runs one second after entry. If GameMode_Out or ModePanles_Out is called
    // first, their CancelInvoke drops it along with the two calls above.
    Invoke("CheckIAPPopup", 1f);

    MenuManager.myScript.Check_Coins(2);
  }

  /// <summary>
  /// Both conditions must hold. The stored mission count must not be 20, and a missing key reads as
  /// 0, which passes. The open counter must also be divisible by 5. With 12 missions unlocked and a
  /// counter of 10, the popup opens; with a counter of 11, nothing happens.
  /// </summary>
  void CheckIAPPopup() {
    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 20 
      && MyGamePrefs.ModeSelectionOpened % 5 == 0) {
      // The price label comes from a string stored under the id of product entry 8, or "Buy" when
      // nothing is stored. productIds must have at least nine entries.
      MenuManager.myScript.TextCost_UnlockAllLevelsPopup.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[8].id, "Buy");
      MenuManager.myScript.UnlockAllLevelsPopup.SetActive(true);
    }
  }

  /// <summary>
  /// A lock is shown only when its stored string is exactly "false". A missing key returns an empty
  /// string, as does any other value such as "False", and in those cases the lock is hidden and the
  /// mode counts as open.
  /// </summary>
  public void CheckModesLock() {
    if (PlayerPrefs.GetString(MyGamePrefs.EndlessStatus) == "false") {
      EndlessLock.SetActive(true);
    }
    else {
      EndlessLock.SetActive(false);
    }

    if (PlayerPrefs.GetString(MyGamePrefs.TimeTrailStatus) == "false") {
      TimeTrailLock.SetActive(true);
    }
    else {
      TimeTrailLock.SetActive(false);
    }

    if (PlayerPrefs.GetString(MyGamePrefs.FreeRideStatus) == "false") {
      FreeRideLock.SetActive(true);
    }
    else {
      FreeRideLock.SetActive(false);
    }
  }

  /// <summary>
  /// Only ever turns the button on. Both Out methods turn it off, so it reappears on every entry
  /// while the stored count is anything other than 20.
  /// </summary>
  void ShowUnlockAllLevelsBtn() {
    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 20) {
      Btn_UnlockAllLevels.SetActive(true);
    }
  }

  /// <summary>
  /// Treats the stored bike string as one character per slot and looks at index 4. The offer is
  /// hidden only when that character is '1'; any other character shows it. The string must be at
  /// least five characters long for index 4 to exist.
  /// </summary>
  void ShowOfferBtn() {
    char[] unlkdBikes = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
    if (unlkdBikes[4] != '1') {
      IAPOfferBtn.SetActive(true);
    }
    else {
      IAPOfferBtn.SetActive(false);
    }
  }

  /// <summary>
  /// Reverses GameMode_In in about 0.5 s with no stagger, sending objects to local x 1500 or scale
  /// 0. It also clears objects that other methods bring in: the way buttons and their glows,
  /// Icon_Way, Text_HighScore and the mission icons. Leaving works from any of those states.
  /// </summary>
  public void GameMode_Out(){
    // The buttons and popup that GameMode_In schedules do not open once the screen is left.
    CancelInvoke();

    //Mode Buttons - Out
    iTween.MoveTo(BikeIcon.gameObject, iTween.Hash("x",-1500,"time",0.5f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));
    AlphaScript.AlphFade (Panel_BikeD.gameObject, 0.0f,0.5f,0f, iTween.EaseType.linear,true);
    iTween.MoveTo(Btn_Next.gameObject, iTween.Hash("x", 1500.0f,"time",0.5f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    AlphaScript.AlphFade (ExtraBG_Mode.gameObject, 0f,0.5f,0f, iTween.EaseType.linear,true);

    //Bg Out
    AlphaScript.AlphFade (SideBar.gameObject, 0f,0.5f,0f, iTween.EaseType.linear,true);
    iTween.ScaleTo(BG_Extra.gameObject, iTween.Hash("x",0,"y",0.0f,"time",0.15f,"delay",0.0f,"easetype", iTween.EaseType.linear));
    iTween.ScaleTo(TopBar.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));

    //Mode
    iTween.ScaleTo(Panel_Carrer.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_Endless.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_TimeTrail.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_FreeRide.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));

    iTween.ScaleTo(Btn_Leaderboard.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Btn_Achievement.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));

    iTween.ScaleTo(Btn_Settings.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Btn_MoreGames.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Btn_Store.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));

    // Hidden at once rather than animated, because ShowUnlockAllLevelsBtn only ever activates it.
    Btn_UnlockAllLevels.SetActive(false);
    iTween.ScaleTo(Panel_Coins.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Text_SelectWay.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));


    //BG Mission Sel
    AlphaScript.AlphFade (BG_MissionSel.gameObject, 0f, 0.5f,0f, iTween.EaseType.linear, true);

    //Icon
    iTween.MoveTo(Icon_GM.gameObject, iTween.Hash("x",1500,"time",1.0f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));


    iTween.MoveTo(Icon_Way.gameObject, iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));
    iTween.MoveTo(Icon_Theme.gameObject, iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));
    iTween.MoveTo(Icon_ThemeTime.gameObject, iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));
    iTween.MoveTo(Icon_MissinoNo.gameObject, iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    iTween.MoveTo(Text_HighScore.gameObject, iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    iTween.ScaleTo(Btn_1Way.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Btn_2Way.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Btn_1Way_Glow.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Btn_2Way_Glow.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

    // Switched off instantly. CheckModesLock sets the lock overlays again on the next GameMode_In.
    EndlessLock.SetActive(false);
    TimeTrailLock.SetActive(false);
    FreeRideLock.SetActive(false);
    IAPOfferBtn.SetActive(false);

  }

  /// <summary>
  /// Hides the mode panels, the way buttons and the top and side bars like GameMode_Out does. It
  /// leaves BikeIcon, Panel_BikeD, BG_MissionSel, Icon_GM, Icon_Way, Text_HighScore, the mission
  /// icons and the lock overlays where they are.
  /// </summary>
  public void ModePanles_Out(){
    CancelInvoke();

    //Mode
    iTween.ScaleTo(Panel_Carrer.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_Endless.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_TimeTrail.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_FreeRide.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));

    iTween.MoveTo(Btn_Next.gameObject, iTween.Hash("x", 1500.0f,"time",0.5f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    // Only x is passed, so the vertical offsets that Move_Panel_Up gave these buttons are not
    // reset here while they shrink to zero.
    iTween.MoveTo(Btn_1Way.gameObject, iTween.Hash("x", 0.0f,"time",0.5,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));
    iTween.MoveTo(Btn_2Way.gameObject, iTween.Hash("x", 0.0f,"time",0.5,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    iTween.ScaleTo(Btn_1Way.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",1.0f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Btn_2Way.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Btn_1Way_Glow.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Btn_2Way_Glow.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

    //Bg Out
    AlphaScript.AlphFade (SideBar.gameObject, 0f,0.5f,0f, iTween.EaseType.linear,true);
    AlphaScript.AlphFade (ExtraBG_Mode.gameObject, 0f,0.5f,0f, iTween.EaseType.linear,true);
    iTween.ScaleTo(BG_Extra.gameObject, iTween.Hash("x",0,"y",0.0f,"time",0.15f,"delay",0.0f,"easetype", iTween.EaseType.linear));
    iTween.ScaleTo(TopBar.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));

    iTween.ScaleTo(Btn_Leaderboard.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Btn_Achievement.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));

    iTween.ScaleTo(Btn_Settings.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Btn_MoreGames.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Btn_Store.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));
    Btn_UnlockAllLevels.SetActive(false);
    iTween.ScaleTo(Panel_Coins.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Text_SelectWay.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.5f,"delay",0.0f,"easetype", iTween.EaseType.easeInBack));

    IAPOfferBtn.SetActive(false);
  }

  /// <summary>
  /// Shows the one-way/two-way choice. The two buttons split vertically to local y 70 and -70, 140
  /// units apart, and grow to 1.1, while the glows and the prompt text grow to 1. Icon_Way slides
  /// in to x -102, Panel_Icons rises to y 15, and Text_HighScore moves to x 60.
  /// </summary>
  public void Move_Panel_Up(){

    iTween.MoveTo(Btn_1Way.gameObject, iTween.Hash("x", 0.0f,"y",70, "time",0.25,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutBack));
    iTween.MoveTo(Btn_2Way.gameObject, iTween.Hash("x", 0.0f,"y",-70,"time",0.25, "islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutBack));

    iTween.ScaleTo(Btn_1Way.gameObject, iTween.Hash("x",1.1,"y",1.1,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeOutBack));
    iTween.ScaleTo(Btn_2Way.gameObject, iTween.Hash("x",1.1,"y",1.1,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeOutBack));
    iTween.ScaleTo(Text_SelectWay.gameObject, iTween.Hash("x",1,"y",1,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeOutBack));
    iTween.ScaleTo(Btn_1Way_Glow.gameObject, iTween.Hash("x",1,"y",1,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeOutBack));
    iTween.ScaleTo(Btn_2Way_Glow.gameObject, iTween.Hash("x",1,"y",1,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeOutBack));

    iTween.MoveTo(Icon_Way.gameObject, iTween.Hash("x",-102,"time",1.0f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    //Panel Icons
    iTween.MoveTo(Panel_Icons.gameObject, iTween.Hash("y",15,"time",1f,"islocal", true,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

    iTween.MoveTo(Text_HighScore.gameObject, iTween.Hash("x",60,"time",1,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

  }

  /// <summary>
  /// Undoes Move_Panel_Up in 0.25 s with easeInBack. Panel_Icons returns to y 0, and Icon_Way and
  /// Text_HighScore leave to x 1500.
  /// </summary>
  public void Move_Panel_Down(){

    // As in ModePanles_Out, only x is given, so the y values set by Move_Panel_Up stay until the
    // next call that sets y.
    iTween.MoveTo(Btn_1Way.gameObject, iTween.Hash("x", 0.0f, "time",0.25,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeInBack));
    iTween.MoveTo(Btn_2Way.gameObject, iTween.Hash("x", 0.0f, "time",0.25,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeInBack));

    iTween.ScaleTo(Btn_1Way.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Btn_2Way.gameObject, iTween.Hash("x",0.0f,"y",0.0f,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Text_SelectWay.gameObject, iTween.Hash("x",0,"y",0,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Btn_1Way_Glow.gameObject, iTween.Hash("x",0,"y",0,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeInBack));
    iTween.ScaleTo(Btn_2Way_Glow.gameObject, iTween.Hash("x",0,"y",0,"time",0.25f,"delay",0f,"easetype", iTween.EaseType.easeInBack));

    iTween.MoveTo(Icon_Way.gameObject, iTween.Hash("x",1500,"time",1.0f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    //Panel Icons
    iTween.MoveTo(Panel_Icons.gameObject, iTween.Hash("y",0,"time",1f,"islocal", true,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

    iTween.MoveTo(Text_HighScore.gameObject, iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

  }

  /// <summary>
  /// Entrance for the mission screen. Panel_Missions slides to local x 0 in 0.5 s, and Btn_BackMS
  /// and Btn_Ride come in from the sides.
  /// </summary>
  public void MissionSel_In(){

    AlphaScript.AlphFade (BG_MissionSel.gameObject, 1f, 1f,0f, iTween.EaseType.linear, true);
    AlphaScript.AlphFade (ExtraBG.gameObject, 1f, 0.5f,0f, iTween.EaseType.linear, true);

    //MissionSel Top
    iTween.MoveTo(Btn_BackMS.gameObject, iTween.Hash("x",-475,"time",1.0f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    AlphaScript.AlphFade (Ttl_MS.gameObject, 1f, 2f,0f, iTween.EaseType.linear, true);
    // The title is scaled to 1 wide and 1.1 tall, not a uniform 1.
    iTween.ScaleTo(Ttl_MS.gameObject, iTween.Hash("x",1,"y",1.1,"time",1f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));

    iTween.MoveTo(Panel_Missions.gameObject, iTween.Hash("x",0,"time",0.5,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    // Only x is passed, so the task panels grow sideways and their other axes are left as they
    // are.
    iTween.ScaleTo(Panel_Task1.gameObject, iTween.Hash("x",1,"time",1f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_Task2.gameObject, iTween.Hash("x",1,"time",1f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));

    // A time of 0 makes these jumps immediate instead of animated.
    iTween.ScaleTo(BG_Miss_Extra.gameObject, iTween.Hash("x",1,"time",0,"delay",0,"easetype", iTween.EaseType.linear));
    iTween.ScaleTo(BG_Miss_TopBar.gameObject, iTween.Hash("x",1,"time",0,"delay",0,"easetype", iTween.EaseType.linear));

    iTween.MoveTo(Btn_Ride.gameObject, iTween.Hash("x",424,"time",1.0f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    iTween.MoveTo(Icon_MissinoNo.gameObject, iTween.Hash("x",145,"time",1,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

  }

  /// <summary>
  /// Reverses MissionSel_In. Unlike the mode-screen exits, it does not call CancelInvoke. Btn_Ride
  /// leaves over 1 s, while most other objects take 0.5 s.
  /// </summary>
  public void MissionSel_Out(){

    //MissionSel Top
    iTween.MoveTo(Btn_BackMS.gameObject, iTween.Hash("x",-1500,"time",0.5f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    AlphaScript.AlphFade (Ttl_MS.gameObject, 0f,0.5f,0f, iTween.EaseType.linear,true);
    iTween.ScaleTo(Ttl_MS.gameObject, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));

    iTween.MoveTo(Panel_Missions.gameObject, iTween.Hash("x",1500,"time",0.5,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    iTween.MoveTo(Btn_Ride.gameObject, iTween.Hash("x",1500,"time",1.0f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    //BG Mission Sel
    AlphaScript.AlphFade (BG_MissionSel.gameObject, 0f, 0.5f,0f, iTween.EaseType.linear, true);

    //ICONS
    iTween.ScaleTo(Panel_Task1.gameObject, iTween.Hash("x",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
    iTween.ScaleTo(Panel_Task2.gameObject, iTween.Hash("x",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));

    iTween.MoveTo(Icon_MissinoNo.gameObject, iTween.Hash("x",1500,"time",0.5,"islocal",true,"delay",0f,"easetype", iTween.EaseType.easeOutExpo));

    AlphaScript.AlphFade (ExtraBG.gameObject, 0f, 0.5f,0f, iTween.EaseType.linear, true);
    iTween.ScaleTo(BG_Miss_Extra.gameObject, iTween.Hash("x",0,"time",0,"delay",0,"easetype", iTween.EaseType.linear));
    iTween.ScaleTo(BG_Miss_TopBar.gameObject, iTween.Hash("x",0,"time",0,"delay",0,"easetype", iTween.EaseType.linear));

  }

  /// <summary>
  /// Unlike ShowUnlockAllLevelsBtn, this sets the button in both directions: shown for any stored
  /// count other than 20, including a missing key read as 0, and hidden at exactly 20.
  /// </summary>
  public void Btn_UnlockMissins(){

    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 20) {
      Btn_UnlockAllMissions.SetActive(true);
    }
    else {
      Btn_UnlockAllMissions.SetActive(false);
    }

  }

  /// <summary>
  /// Asks each entry to refresh itself in index order. An empty array does nothing.
  /// </summary>
  public void CheckLevelVisibility() {
    for (int i = 0; i < MissionDetails.Length; i++) {
      MissionDetails[i].Check_LevelDetails();
    }
  }

}
