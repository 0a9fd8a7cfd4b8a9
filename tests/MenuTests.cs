/*
 * Checks the menu scene through host commands on a fresh install: choosing mode, way, mission,
 * theme and time, the garage's bikes, upgrades and unlocks by coins, videos, sharing and timers,
 * the store and pack pages, paid purchases, options, the social panel, popups, labels and
 * language. Results are read from PlayerPrefs, from get output (an object's active, interactable,
 * position or scale state, or a field's value) and from show text. Many commands are followed by a
 * wait, so that tweens and counters finish before anything is read. Host.Boot within a test
 * restarts the game on the same saved prefs.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// What the menu scene does, one test each through the host's commands, then the rules it rests on.
/// </summary>
public class MenuTests : GameFixture
{
	/// <summary>
	/// One character per bike, in order, with '1' for owned; a fresh install has 100000000000000,
	/// only bike 1.
	/// </summary>
	static string Bikes { get { return PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes); } }
	/// <summary>
	/// The setter writes the saved total directly, bypassing the game's spending and earning code.
	/// </summary>
	static int Coins { get { return PlayerPrefs.GetInt(MyGamePrefs.Total_Coins); } set { PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, value); } }
	static string Pref(string key) { return PlayerPrefs.GetString(key); }

	// ---- what it does ----

	[Fact]
	public void FirstStartWelcomesThenDailyBonus()
	{
		// A first start shows the welcome bonus, saves 100 coins and mission 1, and saves each
		// mode and theme status as "false".
		Assert.StartsWith("active=True", Get("MenuManager.Canvas_WelcomeBonus"));
		Assert.Equal(100, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		Assert.StartsWith("active=True", Get("Tween_Mode.EndlessLock"));
		foreach (var key in new[] { MyGamePrefs.TimeTrailStatus, MyGamePrefs.FreeRideStatus, MyGamePrefs.HighWayStatus, MyGamePrefs.SnowLandStatus, MyGamePrefs.DesertStatus })
			Assert.Equal("false", Pref(key));
		// A second boot on the same prefs skips the welcome and shows the daily bonus.
		Host.Boot();
		Assert.StartsWith("active=False", Get("MenuManager.Canvas_WelcomeBonus"));
		Assert.StartsWith("active=True", Get("MenuManager.Canvas_DailyBonus"));
	}

	[Fact]
	public void LockedModeDoesNothingUnlockedModeIsSelected()
	{
		// Endless is still locked, so the click leaves mode 1 selected.
		Exec("click MenuManager.EndlessModeClick");
		Assert.Equal("1", Get("MenuManager.Count_GameMode"));
		PlayerPrefs.SetString(MyGamePrefs.EndlessStatus, "true");
		// After the status is saved, CheckModesLock refreshes the lock icons; only then does the
		// click select mode 2.
		Run("click Tween_Mode.CheckModesLock", "click MenuManager.EndlessModeClick");
		Assert.Equal("2", Get("MenuManager.Count_GameMode"));
		Assert.StartsWith("active=False", Get("Tween_Mode.EndlessLock"));
		Assert.StartsWith("active=True", Get("Tween_Mode.TimeTrailLock"));
		Exec("click MenuManager.Check_Mode 1");
		Assert.Equal("1", Get("MenuManager.Count_GameMode"));
	}

	[Fact]
	public void WayChoiceIsSavedForTheRide()
	{
		// The last choice is saved, and way 1 also sets IsSingleWay.
		Exec("click MenuManager.Check_WayMode 2");
		Assert.Equal("2", Get("MyGamePrefs.Sel_WayType"));
		Exec("click MenuManager.Check_WayMode 1");
		Assert.Equal("1", Get("MyGamePrefs.Sel_WayType"));
		Assert.Equal("True", Get("MyGamePrefs.IsSingleWay"));
	}

	[Fact]
	public void MissionListOpensOnHighestUnlockedMission()
	{
		// Three missions unlocked and a best score of 4200 saved at index 1, which the list shows
		// as mission 2.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 3);
		PlayerPrefs.SetInt(MyGamePrefs.MissionHS[1], 4200);
		Host.Boot();
		Run("click MenuManager.Check_ModeNext", "wait 1");
		string screen = Exec("show");
		Assert.Contains("Text_MissionNo: Mission 3", screen);
		Assert.Contains("Text_Task1: Make 2 combos", screen);
		Assert.Contains("Get 750 Coins", screen);
		Assert.Contains("Mission 2 best: Best 4200", screen);
		// Mission 4 is still locked, so it gets no best-score line.
		Assert.DoesNotContain("Mission 4 best", screen);
		// Assign_Level 2 marks the entry at index 1 and shows that mission's reward text.
		Exec("click MenuManager.Assign_Level 2");
		Assert.Equal("Complete the Mission To Get 50 Coins", Get("MenuManager.Text_Task2"));
		Assert.True(Tween_Mode.myScript.MissionDetails[1].Img_Selected.activeSelf);
		Assert.False(Tween_Mode.myScript.MissionDetails[2].Img_Selected.activeSelf);
		// After the last mission is cleared the list opens on the last one there is.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 41);
		Host.Boot();
		Exec("click MenuManager.Check_ModeNext");
		Assert.Equal("Mission 40", Get("MenuManager.Text_MissionNo"));
	}

	[Fact]
	public void ThemeAndTimeChoiceFollowTheLocks()
	{
		// Endless and Snowland are unlocked; Highway is not.
		PlayerPrefs.SetString(MyGamePrefs.EndlessStatus, "true");
		PlayerPrefs.SetString(MyGamePrefs.SnowLandStatus, "true");
		Run("click MenuManager.EndlessModeClick", "click MenuManager.Check_ModeNext", "wait 1");
		Assert.StartsWith("active=True", Get("Tween_Themes.HighwayLock"));
		Assert.StartsWith("active=False", Get("Tween_Themes.SnowlandLock"));
		// The click on the locked Highway theme leaves theme 1 selected, while Snowland selects 3.
		Exec("click MenuManager.HighwayThemeClick");
		Assert.Equal("1", Get("MenuManager.Count_Theme"));
		Exec("click MenuManager.SnowlandThemeClick");
		Assert.Equal("3", Get("MenuManager.Count_Theme"));
		Exec("click MenuManager.Check_ThemeTime 3");
		Assert.Equal("3", Get("MenuManager.Count_ThemeTime"));
		// Time 3 shows the icon at index 2.
		Assert.True(MenuManager.myScript.Icon_ThemeTimeShow[2].activeSelf);
		Assert.False(MenuManager.myScript.Icon_ThemeTimeShow[0].activeSelf);
	}

	[Fact]
	public void GarageShowsEachBike()
	{
		// Going back from the first bike stays on Bike 1; the 1.2 s wait lets the switch to the
		// next bike finish before its labels are read.
		Run("click MenuManager.BtnAct_Play", "wait 1", "click UpgradeManager.BtnAct_BackBike");
		Assert.Equal("Bike 1", Get("UpgradeManager.Text_BikeName"));
		Run("click UpgradeManager.BtnAct_NextBike", "wait 1.2");
		Assert.Equal("Bike 2", Get("UpgradeManager.Text_BikeName"));
		Assert.Equal("1000", Get("UpgradeManager.Text_BikePrice"));
		Assert.Equal("44/59", Get("UpgradeManager.Text_PowerValue"));
		Assert.Equal("48/63", Get("UpgradeManager.Text_HandlingValue"));
		Assert.Equal(0.22f, UpgradeManager.myScript.Bar_PowerGreen.GetComponent<Image>().fillAmount, 3);
		Assert.StartsWith("active=True", Get("UpgradeManager.IAPBtn"));
		Assert.Contains("position=(1500, 0, 0)", Get("UpgradeManager.Btn_Next"));
	}

	[Fact]
	public void BuyBikeWithCoinsOrOpenThePacks()
	{
		// With 100 coins, buying bike 3 opens the packs page and unlocks nothing.
		Run("click MenuManager.BtnAct_Play", "click UpgradeManager.BtnAct_NextBike", "click UpgradeManager.BtnAct_NextBike", "click UpgradeManager.Check_BikePurchase");
		Assert.StartsWith("active=True", Get("Tween_Packs.ExtraBG"));
		Assert.Equal("100000000000000", Bikes);
		Coins = 2000;
		// With 2000 coins the purchase of bike 3 goes through, leaving 500, so it cost 1500; the
		// 2.1 s wait lets the coin label finish updating.
		Run("click Tween_Packs.Packs_Out", "click UpgradeManager.BtnAct_NextBike", "click UpgradeManager.BtnAct_NextBike", "click UpgradeManager.Check_BikePurchase", "wait 2.1");
		Assert.Equal("101000000000000", Bikes);
		Assert.Equal(500, Coins);
		// get prints the list of coin labels as [500, …]; this takes the first entry.
		Assert.Equal("500", Get("MenuManager.Text_TotalCoins").Split(',')[0].Trim('['));
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
	}

	[Fact]
	public void UpgradesUpToLevelThree()
	{
		// With 100 coins the handling upgrade is refused, and the saved digits stay 000.
		Run("click MenuManager.BtnAct_Play", "click UpgradeManager.Check_PurchaseHandling");
		Assert.Equal("000", Pref(MyGamePrefs.Bike_UpgradePHB[0]));
		Coins = 10000;
		// Four power clicks pay 300, 600 and 900 for levels 1 to 3; the fourth does nothing at the
		// top level. Handling and braking then cost 300 each, leaving 10000 − 2400 = 7600 and the
		// digits 311.
		for (int i = 0; i < 4; i++) Exec("click UpgradeManager.Check_PurchasePower");
		Run("click UpgradeManager.Check_PurchaseHandling", "click UpgradeManager.Check_PurchaseBraking");
		Assert.Equal("311", Pref(MyGamePrefs.Bike_UpgradePHB[0]));
		Assert.Equal(10000 - 300 - 600 - 900 - 300 - 300, Coins);
		Assert.Equal("55/55", Get("UpgradeManager.Text_PowerValue"));
		Assert.Equal("50/60", Get("UpgradeManager.Text_HandlingValue"));
		Assert.True(UpgradeManager.myScript.UpgradeFullObjs[0].activeSelf);
		// Braking is now at level 1, so its next level is priced 600.
		Assert.Equal("600", UpgradeManager.myScript.Text_PricePHB[2].text);
	}

	[Fact]
	public void VideosUnlockABike()
	{
		// Each bike starts at 3 videos; after the first, 2 remain, and two more unlock bike 3 and
		// leave its entry at 0.
		Run("click MenuManager.BtnAct_Play", "click UpgradeManager.BtnAct_NextBike", "click UpgradeManager.BtnAct_NextBike", "click UpgradeManager.Check_videoButtonPurchase");
		Assert.Equal("Watch 2 videos to Unlock", Get("UpgradeManager.Text_VideoCount"));
		Run("click UpgradeManager.Check_videoButtonPurchase", "click UpgradeManager.Check_videoButtonPurchase");
		Assert.Equal("101000000000000", Bikes);
		Assert.Equal("3_3_0_3_3_3_3_3_3_3_3_3_3_3_3", Pref(MyGamePrefs.CarVideoCountPref));
	}

	[Fact]
	public void TimedBikesUnlockAfterTheirHours()
	{
		// Timers are saved with the invariant culture as start times 25 and 30 hours back.
		PlayerPrefs.SetString(MyGamePrefs.Bike_2_SavedTimer, DateTime.Now.AddHours(-25).ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetString(MyGamePrefs.Bike_5_SavedTimer, DateTime.Now.AddHours(-30).ToString(CultureInfo.InvariantCulture));
		Host.Boot();
		Exec("wait 0.1");
		// Only bike 2 unlocks. Bike 5, 30 hours in, still shows 17 hours and some minutes left,
		// and bike 7's timer was just started, showing 71.
		Assert.Equal("110000000000000", Bikes);
		Assert.StartsWith("17:", Get("UpgradeManager.Text_Bike5Timer"));
		Assert.StartsWith("71:", Get("UpgradeManager.Text_Bike7Timer"));
	}

	[Fact]
	public void TimedBikes_CountDownAfterTheDeviceLanguageChanges()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		try
		{
			PlayerPrefs.DeleteAll();
			// The first boot saves the timers under a German culture; the second boot must still
			// read them under en-US.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			Host.Boot();
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			Host.Boot();
			Exec("wait 0.1");
			// Bike 2's countdown runs on, showing 23 hours left, instead of failing to read the
			// saved time.
			Assert.StartsWith("23:", Get("UpgradeManager.Text_Bike2Timer"));
		}
		finally
		{
			// Restores the culture, so later tests keep their number and date formats.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void SharingUnlocksBikeTwo()
	{
		Run("click MenuManager.BtnAct_Play", "click UpgradeManager.BtnAct_NextBike");
		string shared = Exec("click UpgradeManager.Check_BikePurchase");
		// The share is printed, but bike 2 is not unlocked at that point.
		Assert.Contains("[share]", shared);
		Assert.Equal('0', Bikes[1]);
		// The next bike is shown before the unlock comes: bike 2 is still the one unlocked.
		Run("click UpgradeManager.BtnAct_NextBike", "wait 2");
		Assert.Equal("110000000000000", Bikes);
		Run("click UpgradeManager.BtnAct_BackBike", "wait 1.2");
		// Once bike 2 is owned, its paid-unlock button is hidden.
		Assert.StartsWith("active=False", Get("UpgradeManager.IAPBtn"));
	}

	[Fact]
	public void PlayThenGarageNextStartsTheMission()
	{
		// Choosing mission 322 before Play leads to the SnowLand_Evng scene with way type 2 and
		// mode 1.
		Run("click MenuManager.Check_ModeNext", "click MenuManager.Load_Mission 322", "click MenuManager.BtnAct_Play", "wait 1", "click MenuManager.BtnAct_NextUpgrade", "wait 3");
		Assert.Contains("[scene] Loading", History);
		Assert.Equal("SnowLand_Evng", SceneRunner.ActiveScene);
		Assert.Equal(2, MyGamePrefs.Sel_WayType);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
	}

	[Fact]
	public void DailyMissionStarts()
	{
		// Daily missions run in mode 5; a fresh install starts at daily mission 1 in City_Day.
		Run("click MenuManager.DailyMissionsClick", "wait 3");
		Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions));
		Assert.Equal("City_Day", SceneRunner.ActiveScene);
	}

	[Fact]
	public void StorePageGreysOwnedItemsAndAsksTheStore()
	{
		// With nothing bought, the special button offers the missions, and the no-ads button can
		// be pressed.
		Run("click Tween_Store.Store_In", "wait 1");
		Assert.StartsWith("active=True", Get("Tween_Store.Btn_Special"));
		Assert.Equal("Unlock All Missions", Get("Tween_Store.specialBtnText"));
		Assert.StartsWith("interactable=True", Get("Tween_Store.NoAdsButton"));
		// The store answers unpaid, so no NoAdsRequired key is saved.
		Assert.Contains("[store] not paid", Exec("click Purchaser.BuyProductID 5"));
		Assert.False(PlayerPrefs.HasKey("NoAdsRequired"));
		// Only the store delivers a purchase: the host has no button for it.
		Assert.Contains("not a button", Exec("click AdsManager.PurchaseSuccess " + AdsManager.Instance.productIds[5].id));
		Assert.Contains("not a message", Exec("send AdsManager PurchaseSuccess " + AdsManager.Instance.productIds[5].id));
		Assert.False(PlayerPrefs.HasKey("NoAdsRequired"));
		PlayerPrefs.SetString("NoAdsRequired", "success");
		Run("click Tween_Store.Store_Out", "click Tween_Store.Store_In", "wait 1");
		// Once NoAdsRequired is saved, reopening the store greys the no-ads button while the other
		// buttons stay active.
		Assert.StartsWith("interactable=False", Get("Tween_Store.NoAdsButton"));
		Assert.StartsWith("interactable=True", Get("Tween_Store.UnlockAllBikesButton"));
		// On this second opening the special button offers the bikes.
		Assert.Equal("Unlock All Bikes", Get("Tween_Store.specialBtnText"));
	}

	[Fact]
	public void PaidPurchasesAreDelivered()
	{
		Purchaser.Instance.answersPaid = true;
		// Product 0 adds 5000 to the starting 100, and the menu label shows the new total.
		Exec("click Purchaser.BuyProductID 0");
		Assert.Equal(5100, Coins);
		Assert.Equal("5100", Get("MenuManager.txt_TotalCoins_menu"));
		Exec("click Purchaser.BuyProductID 5");
		Assert.True(PlayerPrefs.HasKey("NoAdsRequired"));
		// Product 8 raises unlocked missions to 20 and removes the Endless lock; the mission list
		// then reaches mission 20.
		Exec("click Purchaser.BuyProductID 8");
		Assert.Equal(20, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		Assert.StartsWith("active=False", Get("Tween_Mode.EndlessLock"));
		Assert.Contains("Mission 20 best: Best 0", Exec("show"));
		// Product 6 unlocks all 15 bikes.
		Exec("click Purchaser.BuyProductID 6");
		Assert.Equal("111111111111111", Bikes);
	}

	[Fact]
	public void CoinPacksPage()
	{
		Run("click Tween_Packs.Packs_In", "wait 1");
		Assert.StartsWith("active=True", Get("Tween_Packs.Btn_Special"));
		Assert.Equal("Unlock All Missions", Get("Tween_Packs.specialBtnText"));
		// With no store price saved, each price label reads Buy.
		Assert.Contains("Pack price 1: Buy", Exec("show"));
		// The pack video adds 1000 to the starting 100.
		Exec("click Tween_Packs.WatchVideoForPack");
		Assert.Equal(1100, Coins);
		Assert.Equal("1100", Get("Tween_Packs.txt_packs_ToalCons_top"));
		// Closing hides the special button and leaves ModeSelectionOpened at 2; the next opening
		// offers the bikes.
		Exec("click Tween_Packs.Packs_Out");
		Assert.StartsWith("active=False", Get("Tween_Packs.Btn_Special"));
		Assert.Equal("2", Get("MyGamePrefs.ModeSelectionOpened"));
		Run("click Tween_Packs.Packs_In", "wait 1");
		Assert.Equal("Unlock All Bikes", Get("Tween_Packs.specialBtnText"));
		// The upgrade-page pack screen shows the same 1100 total.
		Run("click Tween_Packs1.Packs_In");
		Assert.Equal("1100", Get("Tween_Packs1.txt_TotalCoin_PacksUpgrade"));
	}

	[Fact]
	public void OptionsSteeringAndSound()
	{
		Run("click MenuManager.BtnAct_Opt", "wait 1");
		// Tilt steering is the default, so its tick shows.
		Assert.StartsWith("active=True", Get("Tween_Opt.tiltTickIcon"));
		Run("click Tween_Opt.Controls_In", "click MenuManager.Check_OptBtns 3");
		Assert.Equal("Steer by tilting the phone", Get("ControlsManager.Text_Steering"));
		// Options button 3 marks the title at index 2 in black.
		Assert.Equal(Color.black, MenuManager.myScript.Btn_OptTtls[2].color);
		Exec("click Tween_Opt.ArrowsClick");
		// Sound and music are switched off; the sound setting is saved as Off and the menu music
		// stops, then starts again when music is switched back on.
		Run("click SoundBtn.SoundClick", "click SoundBtn.MusicClick");
		Assert.Equal("Sound Off", Get("SoundBtn.Text_Sound"));
		Assert.Equal("Off", Pref("GameSounds"));
		Assert.Equal("Music Off", Get("SoundBtn.Text_Music"));
		Assert.False(SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource>().isPlaying);
		Exec("click SoundBtn.MusicClick");
		Assert.True(SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource>().isPlaying);
		// After a reboot, the arrow steering and sound off settings are still applied.
		Host.Boot();
		Assert.Equal("ButtonsType", Get("MyGamePrefs.steeringMode"));
		Assert.Equal("Sound Off", Get("SoundBtn.Text_Sound"));
		Run("click MenuManager.BtnAct_Opt", "click Tween_Opt.Controls_In");
		Assert.StartsWith("active=True", Get("Tween_Opt.arrowsTickIcon"));
		Assert.Equal("Steer with the arrow buttons", Get("ControlsManager.Text_Steering"));
		// Switching back to tilt is saved, so the next boot uses AccelerationType.
		Exec("click Tween_Opt.TiltClick");
		Host.Boot();
		Assert.Equal("AccelerationType", Get("MyGamePrefs.steeringMode"));
	}

	[Fact]
	public void SocialPanelAndFreeCoins()
	{
		// The 1.1 s wait lets the panel grow to full scale.
		Run("click MenuManager.Social_In", "wait 1.1");
		Assert.Equal("100", Get("Tween_Social.Txt_TotlCoinsSocial"));
		Assert.Contains("scale=(1, 1, 1)", Get("Tween_Social.Content_Social"));
		// A rewarded video adds 500, and the social panel's label shows 600 without reopening.
		Exec("click UpgradeManager.Check_RewardvideoBtn");
		Assert.Equal("600", Get("Tween_Social.Txt_TotlCoinsSocial"));
		// Closing shrinks the panel to zero, brings the menu items back to full scale and shows
		// the same total on the menu.
		Run("click MenuManager.Social_Out", "wait 1.1");
		Assert.Equal("600", Get("MenuManager.txt_TotalCoins_menu"));
		Assert.Contains("scale=(0, 0,", Get("Tween_Social.Content_Social"));
		Assert.Contains("Ride label: RIDE", Exec("show"));
		foreach (var item in new[] { "Btn_DailyMissinos", "Panel_cons", "Btn_lb", "Btn_signin", "Btn_Ach", "Store_moreGames_Stttings" })
			Assert.Contains("scale=(1, 1, 1)", Get("Tween_Social." + item));
	}

	[Fact]
	public void OfferPopupAndUnlockAllPopups()
	{
		// The offer popup grows to full size within 0.5 s, and an unpaid purchase shrinks it back
		// to zero.
		Run("click MenuManager.OfferBtnClick", "wait 0.5");
		Assert.Contains("scale=(1, 1, 1)", Get("MenuManager.offerPopup"));
		Assert.Equal("Buy", Get("MenuManager.Text_OfferPopupCost"));
		Assert.Contains("[store] not paid", Exec("click MenuManager.OfferPopupBuyClick"));
		Exec("wait 0.5");
		Assert.Contains("scale=(0, 0, 0)", Get("MenuManager.offerPopup"));
		// Four more openings of the mode page bring up the unlock-all-levels popup; the garage
		// needs five openings for the bikes popup.
		for (int visit = 2; visit <= 5; visit++) Run("click Tween_Mode.GameMode_In", "wait 1.1");
		Assert.StartsWith("active=True", Get("MenuManager.UnlockAllLevelsPopup"));
		Exec("click MenuManager.IAP_UnlockAllLevels_Close");
		Assert.StartsWith("active=False", Get("MenuManager.UnlockAllLevelsPopup"));
		for (int visit = 1; visit <= 5; visit++) Run("click Tween_Upgrade.Upgrade_In", "wait 1.1");
		Assert.StartsWith("active=True", Get("MenuManager.UnlockAllBikesPopup"));
		Exec("click MenuManager.IAP_UnlockAllBikes_Close");
		Assert.StartsWith("active=False", Get("MenuManager.UnlockAllBikesPopup"));
	}

	[Fact]
	public void Labels()
	{
		// The 2.1 s wait lets the start-up coin label settle before the total is changed.
		Exec("wait 2.1");
		Coins = 350;
		// After Check_Coins the label counts from 100 toward 350: one second in, it shows a value
		// strictly between them, and after another 1.1 s it shows 350.
		Run("click MenuManager.Check_Coins", "wait 1");
		int halfway = int.Parse(MenuManager.myScript.Text_TotalCoins[0].text);
		Assert.InRange(halfway, 101, 349);
		Exec("wait 1.1");
		Assert.Contains("Coins 1: 350", Exec("show"));
		Assert.Equal("Sign In", Get("MenuManager.txt_SignIn"));
		// A price saved under a product id replaces Buy on that product's label after a reboot;
		// the other four still read Buy.
		PlayerPrefs.SetString(AdsManager.Instance.productIds[0].id, "$0.99");
		PlayerPrefs.SetInt(MyGamePrefs.Selected_Glove, 3);
		Host.Boot();
		Assert.Equal("[$0.99, Buy, Buy, Buy, Buy]", Get("GetIdPriceTxt.txt_CostofIds"));
		Assert.Equal("3", Get("GlovesManager.Selected_GLove"));
	}

	[Fact]
	public void LanguageChange()
	{
		// Language 1 switches texts and the logo sprite to Spanish.
		Exec("click LanguageHandler.ChangeLanguage 1");
		string screen = Exec("show");
		Assert.Contains("Ride label: CORRER", screen);
		Assert.Contains("Title 3D: CARRERAS DE MOTOS", screen);
		Assert.Equal("Logo Spanish", Get("SpriteeObserver.targetImg.sprite"));
		// Index 2 is refused, and the current language stays 1.
		Assert.Contains("No language 2", Exec("click LanguageHandler.ChangeLanguage 2"));
		Assert.Equal("1", Get("LanguageHandler.currentLanguageIndex"));
	}

	// ---- rules it rests on ----

	[Fact]
	public void DesertThemeTestsItsOwnStatus()
	{
		// With only Highway unlocked, the desert click keeps theme 1; once DesertStatus is saved
		// it selects theme 4.
		PlayerPrefs.SetString(MyGamePrefs.HighWayStatus, "true");
		Exec("click MenuManager.DesertThemeClick");
		Assert.Equal("1", Get("MenuManager.Count_Theme"));
		PlayerPrefs.SetString(MyGamePrefs.DesertStatus, "true");
		Exec("click MenuManager.DesertThemeClick");
		Assert.Equal("4", Get("MenuManager.Count_Theme"));
	}

	[Fact]
	public void ThemeRideLoadsTheChosenThemeAndTime()
	{
		PlayerPrefs.SetString(MyGamePrefs.EndlessStatus, "true");
		PlayerPrefs.SetString(MyGamePrefs.HighWayStatus, "true");
		Run("click MenuManager.EndlessModeClick", "click MenuManager.Check_ModeNext", "click MenuManager.HighwayThemeClick",
			"click MenuManager.Check_ThemeTime 3", "click MenuManager.BtnAct_Play", "click MenuManager.BtnAct_NextUpgrade", "wait 3");
		// Highway with time 3 loads HighWay_Night, and Endless is saved as mode 2.
		Assert.Equal("HighWay_Night", SceneRunner.ActiveScene);
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
	}

	[Fact]
	public void DailyMissionIsTheFirstNotYetCleared()
	{
		// Two daily missions cleared, so the third runs: its saved details read 411 and load
		// Desert_Day with way type 1.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_DailyMissions, 3);
		Run("click MenuManager.DailyMissionsClick", "wait 3");
		Assert.Equal("411", Pref(MyGamePrefs.Level_Details));
		Assert.Equal("Desert_Day", SceneRunner.ActiveScene);
		Assert.Equal(1, MyGamePrefs.Sel_WayType);
	}

	[Fact]
	public void NextFromLevelCompleteOpensTheGarage()
	{
		// Next after a ride returns to Menu_MR on the garage page and clears the flag that asked
		// for it.
		Run("click MenuManager.BtnAct_Play", "click MenuManager.BtnAct_NextUpgrade", "wait 3", "click GameManager.Call_Next", "wait 3");
		Assert.Equal("Menu_MR", SceneRunner.ActiveScene);
		Assert.Equal("Upgradepage", Get("MenuManager.previousPage"));
		Assert.Equal("False", Get("MyGamePrefs.OpenUpgradeFromLevelComplete"));
		Assert.Contains("Text_BikeName: Bike 1", Exec("show"));
	}

	[Fact]
	public void SpecialOfferSkipsWhatIsOwned()
	{
		// With 20 missions already owned, the special button skips to the bikes and the missions
		// button is greyed.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 20);
		Run("click Tween_Store.Store_In", "wait 1");
		Assert.Equal("Unlock All Bikes", Get("Tween_Store.specialBtnText"));
		Assert.StartsWith("interactable=False", Get("Tween_Store.UnlockAllMissions"));
		// Once all bikes are owned as well, the special button is hidden and the combined bundle
		// is greyed.
		PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "111111111111111");
		Run("click Tween_Store.Store_Out", "click Tween_Store.Store_In", "wait 1");
		Assert.StartsWith("active=False", Get("Tween_Store.Btn_Special"));
		Assert.StartsWith("interactable=False", Get("Tween_Store.unlockAllMissionsAndBikes"));
	}

	[Fact]
	public void OfferAndSingleBikePurchases()
	{
		Purchaser.Instance.answersPaid = true;
		// From the garage, product 13 adds 10000 coins and unlocks bike 5; product 12 then unlocks
		// bike 7, and the garage shows it.
		Run("click MenuManager.BtnAct_Play", "click Purchaser.BuyProductID 13");
		Assert.Equal(10100, Coins);
		Assert.Equal("100010000000000", Bikes);
		Exec("click Purchaser.BuyProductID 12");
		Assert.Equal("100010100000000", Bikes);
		Assert.Equal("Bike 7", Get("UpgradeManager.Text_BikeName"));
	}

	[Fact]
	public void BundlePurchasesUnlockBikesAndMissions()
	{
		Purchaser.Instance.answersPaid = true;
		Exec("click Purchaser.BuyProductID 9");
		Assert.Equal("111111111111111", Bikes);
		Assert.Equal(20, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		// Product 9 unlocks all bikes and 20 missions but leaves EndlessStatus "false"; product 7
		// sets the Endless and Desert statuses to "true".
		Assert.Equal("false", Pref(MyGamePrefs.EndlessStatus));
		Exec("click Purchaser.BuyProductID 7");
		Assert.Equal("true", Pref(MyGamePrefs.EndlessStatus));
		Assert.Equal("true", Pref(MyGamePrefs.DesertStatus));
	}
}
