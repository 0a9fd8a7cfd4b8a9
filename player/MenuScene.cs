// Builds the "Menu_MR" scene: the menu's objects and components with the inspector data the scripts
// read (bikes, missions, icons, popups that start hidden). Purely visual references are left to the
// host's placeholder filler.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the menu scene's objects through small helpers that create named GameObjects, optionally
/// parented and inactive, with components, numbered arrays or named sprites. Build wires
/// MenuManager, the tween panels, UpgradeManager, the mission list and the language observers.
/// Mission texts and bike stats come from GameData, so the ride scene uses the same numbers. Pages
/// that start off screen get a zero scale and hold their texts, and popups start inactive, so the
/// host's show lists only visible text. Names number from 1, while arrays index from 0.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// BikeCount sizes every per-bike array below and MissionCount sizes the mission list. The
	/// fifteen BikeCost entries line up with the bike count.
	/// </summary>
	const int BikeCount = 15, MissionCount = 40;

	/// <summary>
	/// The object is parented before its active state is set, so an inactive child is hidden from
	/// the start.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}
	static T Add<T>(string name, GameObject parent = null) where T : Component { return Go(name, parent).AddComponent<T>(); }
	static Text Label(string name, string text, GameObject parent = null) { var t = Add<Text>(name, parent); t.text = text; return t; }
	/// <summary>
	/// Names number from 1: Many&lt;Text&gt;("Coins", 3) gives "Coins 1", "Coins 2" and "Coins 3".
	/// </summary>
	static T[] Many<T>(string name, int n) where T : Component { return Enumerable.Range(1, n).Select(i => Add<T>(name + " " + i)).ToArray(); }
	static GameObject[] Gos(string name, int n) { return Enumerable.Range(1, n).Select(i => Go(name + " " + i)).ToArray(); }
	static GameObject[] ImageGos(string name, int n) { return Many<Image>(name, n).Select(i => i.gameObject).ToArray(); }
	static Sprite[] Sprites(string name, int n) { return Enumerable.Range(1, n).Select(i => new Sprite { name = name + " " + i }).ToArray(); }
	/// <summary>
	/// The index passed to f runs from 0: Per(3, f) gives f(0), f(1) and f(2).
	/// </summary>
	static T[] Per<T>(int n, System.Func<int, T> f) { return Enumerable.Range(0, n).Select(f).ToArray(); }
	static GameObject Panel(string name, Vector3 scale) { var go = Go(name); go.transform.localScale = scale; return go; }
	/// <summary>
	/// The optional label is a child of the hidden object, so its text becomes visible only when
	/// the object is activated.
	/// </summary>
	static GameObject Hidden(string name, string text = null, GameObject parent = null)
	{
		var go = Go(name, parent, false);
		if (text != null) Label(name + " text", text, go);
		return go;
	}

	public static void Build()
	{
		var mm = Add<MenuManager>("MenuManager");
		// The selected color and the yellow color are one value.
		mm.Color_Sel = mm.Color_Yellow = new Color(1f, 0.8f, 0f, 1f);
		mm.Color_UnSel = Color.white;
		mm.Icons_GameMode = ImageGos("Mode icon", 4);
		mm.Icons_GModeShow = Gos("Mode shown", 4);
		mm.Text_TotalCoins = Many<Text>("Coins", 3);
		mm.Btn_1WayMode = Add<Image>("Btn_1WayMode").gameObject;
		mm.Btn_2WayMode = Add<Image>("Btn_2WayMode").gameObject;
		mm.WayModeSpties = Sprites("Way sprite", 4);
		mm.Icons_WayModeShow = Gos("Way shown", 2);
		mm.Icons_WayModeGlow = Gos("Way glow", 2);
		mm.Icon_Themes = Many<Image>("Theme icon", 4);
		mm.Icon_ThemesShow = Gos("Theme shown", 4);
		mm.Icon_ThemeTime = Many<Image>("Time icon", 3);
		mm.Icon_ThemeTimeShow = Gos("Time shown", 3);
		mm.BikeIcon_Show = Add<Image>("BikeIcon_Show").gameObject;
		mm.BikeIcons = Sprites("Bike icon", BikeCount);
		// Task texts name the targets the ride's missions use.
		mm.Task1Strings = Per(MissionCount, i => GameData.Task(i + 1));
		// The same table as ScoreManager.MissionRewards: x first clear, y replay.
		mm.MissionRewards = Per(MissionCount, i => { float x = i < 4 ? 250 * (i + 1) : i < 39 ? 1100 + 100 * (i - 4) : 5000; return new Vector2(x, x / 10); });
		mm.BtnImage = ImageGos("Option tab", 3);
		mm.BtnImages_Grey = Sprites("Tab grey", 3);
		mm.BtnImages_Yellow = Sprites("Tab yellow", 3);
		mm.Btn_OptTtls = new[] { Label("Tab About", "About"), Label("Tab Credits", "Credits"), Label("Tab Controls", "Controls") };
		mm.Btn_OptIcons = Many<Image>("Tab icon", 3);
		mm.UnlockAllLevelsPopup = Hidden("UnlockAllLevelsPopup", "Unlock all missions?");
		// Cost labels are children of their popups, so they hide and show with them.
		mm.TextCost_UnlockAllLevelsPopup = Label("UnlockAllLevels cost", "", mm.UnlockAllLevelsPopup);
		mm.UnlockAllBikesPopup = Hidden("UnlockAllBikesPopup", "Unlock all bikes?");
		mm.TextCost_UnlockAllBikesPopup = Label("UnlockAllBikes cost", "", mm.UnlockAllBikesPopup);
		mm.Canvas_WelcomeBonus = Hidden("Canvas_WelcomeBonus", "Welcome! 100 coins to start");
		mm.Canvas_DailyBonus = Hidden("Canvas_DailyBonus", "Daily bonus");
		// The offer popup is hidden by a zero scale instead of being inactive.
		mm.offerPopup = Panel("OfferPopup", Vector3.zero);
		mm.Text_OfferPopupCost = Label("Offer cost", "", mm.offerPopup);

		// The mission list: each entry has the lock art as children 0, 1 and 4, its best score as 3.
		var missions = Per(MissionCount, i =>
		{
			var entry = Go("Mission " + (i + 1));
			entry.AddComponent<Button>();
			var details = entry.AddComponent<LevelDetails>();
			details.MissionNo = i + 1;
			// Creation order sets the child indices: Lock 0, Lock back 1, Number 2, best score 3,
			// Lock shade 4, Selected 5. Moving a line here shifts the indices the mission list
			// relies on.
			Go("Lock", entry); Go("Lock back", entry); Go("Number", entry);
			details.Text_HighScore = Label("Mission " + (i + 1) + " best", "", entry);
			Go("Lock shade", entry);
			// The selection marker starts inactive on every entry.
			details.Img_Selected = Go("Selected", entry, false);
			return details;
		});

		// Pages that start off screen (scale 0) hold their texts, so `show` lists only what is in view.
		var tm = Add<Tween_Mode>("Tween_Mode");
		// A zero x scale is enough for OnScreen to treat the task pages as off screen.
		tm.Panel_Task1 = Panel("Panel_Task1", new Vector3(0, 1, 1));
		tm.Panel_Task2 = Panel("Panel_Task2", new Vector3(0, 1, 1));
		// Labels are named "Type.field", the same form the placeholder filler uses, so output
		// reads the same for both.
		mm.Text_MissionNo = Label("MenuManager.Text_MissionNo", "", tm.Panel_Task1);
		mm.Text_Task1 = Label("MenuManager.Text_Task1", "", tm.Panel_Task1);
		mm.Text_Task2 = Label("MenuManager.Text_Task2", "", tm.Panel_Task2);
		var tu = Add<Tween_Upgrade>("Tween_Upgrade");
		tu.Panel_BikeDetails = Panel("Panel_BikeDetails", Vector3.zero);
		var um = Add<UpgradeManager>("UpgradeManager");
		// Every public Text field of UpgradeManager except Text_ModeBikeName gets a label on the
		// bike details page. That one stays unassigned here and is filled by the placeholder
		// filler after Build.
		foreach (var f in typeof(UpgradeManager).GetFields().Where(f => f.FieldType == typeof(Text) && f.Name != "Text_ModeBikeName"))
			f.SetValue(um, Label("UpgradeManager." + f.Name, "", tu.Panel_BikeDetails));
		um.Bikes = Gos("Bike model", BikeCount);
		um.ms_BikeNames = Per(BikeCount, i => "Bike " + (i + 1));
		// The first bike costs nothing.
		um.BikeCost = new[] { 0, 1000, 1500, 2500, 4000, 5000, 6500, 8000, 10000, 12000, 15000, 18000, 22000, 26000, 30000 };
		um.u_PowerValues = Per(BikeCount, GameData.Power);
		um.u_HandlingValues = Per(BikeCount, GameData.Handling);
		um.u_BrakingValues = Per(BikeCount, GameData.Braking);
		// Upgrade prices for power, handling and braking grow per bike: bike 0 costs (300, 600,
		// 900) and bike 14 costs (1700, 3400, 5100).
		um.BikeUpgradePrices = Per(BikeCount, i => new Vector3(300 + 100 * i, 600 + 200 * i, 900 + 300 * i));
		// This gives fifteen "3"s joined by underscores: "3_3_…_3".
		um.CarVideoCount = string.Join("_", Enumerable.Repeat("3", BikeCount));
		// The garage shares the menu's bike sprite array instead of creating its own.
		um.BikeIcons = mm.BikeIcons;
		// The nine bars are red, then green, then white, each for power, handling and braking in
		// that order.
		var bars = ImageGos("Bar", 9);
		um.Bar_PowerRed = bars[0]; um.Bar_HandlingRed = bars[1]; um.Bar_BrakingRed = bars[2];
		um.Bar_PowerGreen = bars[3]; um.Bar_HandlingGreen = bars[4]; um.Bar_BrakingGreen = bars[5];
		um.Bar_PowerWhite = bars[6]; um.Bar_HandlingWhite = bars[7]; um.Bar_BrakingWhite = bars[8];
		// Each stat gets a hidden "MAX" marker, in the same order as the price labels.
		um.UpgradeFullObjs = new[] { "Power", "Handling", "Braking" }.Select(n => Hidden(n + " full", "MAX", tu.Panel_BikeDetails)).ToArray();
		um.Text_PricePHB = new[] { "Power", "Handling", "Braking" }.Select(n => Label(n + " price", "", tu.Panel_BikeDetails)).ToArray();
		// The entries to unlock are the same objects as the mission list shown by Tween_Mode.
		um.AllMissions_ToGoUnlock = missions.Select(m => m.gameObject).ToArray();

		tu.Btn_PrevBike = Add<Image>("Btn_PrevBike").gameObject;
		tu.Btn_NextBike = Add<Image>("Btn_NextBike").gameObject;

		tm.MissionDetails = missions;
		// The two unlock-all buttons get different names so each can be told apart by name.
		tm.Btn_UnlockAllLevels = Hidden("Btn_UnlockAllLevels (mode)");
		tm.Btn_UnlockAllMissions = Hidden("Btn_UnlockAllMissions");
		tm.IAPOfferBtn = Hidden("IAPOfferBtn");
		Add<Tween_Themes>("Tween_Themes").Btn_UnlockAllLevels = Hidden("Btn_UnlockAllLevels (themes)");
		Add<Tween_Store>("Tween_Store").Btn_Special = Hidden("Store special");
		var packs = Add<Tween_Packs>("Tween_Packs");
		packs.Btn_Special = Hidden("Packs special");
		packs.PacksPanal = Panel("PacksPanal", Vector3.zero);
		Add<Tween_Packs1>("Tween_Packs1");
		Add<Tween_Opt>("Tween_Opt");
		Add<Tween_Pause>("Tween_Pause");

		// The main menu page, shared by Tween_Menu (in) and Tween_Social (out while the social panel shows).
		var social = Add<Tween_Social>("Tween_Social");
		// These four objects are shared by reference between Tween_Social and Tween_Menu.
		social.Title_Game = Go("Title_Game"); social.Btn_Ride = Go("Btn_Ride");
		social.Btn_DailyMissinos = Go("Btn_DailyMissions"); social.Store_moreGames_Stttings = Go("Store_MoreGames_Settings");
		Add<Tween_Menu>("Tween_Menu").MenuItems = new[] { social.Title_Game, social.Btn_Ride, social.Btn_DailyMissinos, social.Store_moreGames_Stttings };

		// The five pack price labels sit inside the zero-scale packs panel, so show skips them
		// until the panel grows.
		Add<GetIdPriceTxt>("GetIdPriceTxt").txt_CostofIds = Per(5, i => Label("Pack price " + (i + 1), "", packs.PacksPanal));
		Add<GlovesManager>("GlovesManager");
		var controls = Add<ControlsManager>("ControlsManager");
		controls.Panel_Controls = Panel("Panel_Controls", Vector3.zero);
		controls.Text_Steering = Label("ControlsManager.Text_Steering", "", controls.Panel_Controls);
		Add<SoundBtn>("SoundBtn");
		Add<MoreGamesPopupHandler>("MoreGamesPopupHandler").MoreGameButton = Hidden("MoreGameButton");

		// Language switch and one observer of each kind.
		Add<LanguageHandler>("LanguageHandler").Languages = new[] { "English", "Spanish" };
		// The button label's texts are listed in the same order as LanguageHandler.Languages.
		var rideLabel = Label("Ride label", "RIDE", social.Btn_Ride);
		var uiText = rideLabel.gameObject.AddComponent<UITextObserver>();
		uiText.textHolder = rideLabel;
		uiText.Texts = new[] { "RIDE", "CORRER" };
		// A 3D TextMesh title, which Format and show read just like UI Text.
		var title = Add<TextMesh>("Title 3D");
		var meshText = title.gameObject.AddComponent<TextObserver>();
		meshText.textHolder = title;
		meshText.Texts = new[] { "MOTO RACING", "CARRERAS DE MOTOS" };
		// The logo's sprites follow the same language order as the texts.
		var logo = Add<SpriteRenderer>("Logo");
		var sprite = logo.gameObject.AddComponent<SpriteeObserver>();
		sprite.targetImg = logo;
		sprite.sourceSprites = new[] { new Sprite { name = "Logo English" }, new Sprite { name = "Logo Spanish" } };
	}
}
