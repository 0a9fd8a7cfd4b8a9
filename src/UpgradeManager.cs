/*
 * Runs the bike garage menu: it browses bikes, unlocks them, and buys the three stat upgrades for
 * each bike. All state is kept in PlayerPrefs. Unlocks are a string of '0'/'1' flags, one per
 * bike. Upgrade levels are a three-digit string per bike. Video counts are an underscore-separated
 * list. Awake seeds any missing keys and the timer start times, then reads the unlock flags. Start
 * shows the selected bike. Button handlers change Count_Bike and route through Check_Bike, which
 * refreshes the model, texts, stat bars and lock buttons. FixedUpdate counts down the three timed
 * bikes and unlocks each one when its wait is over.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recent instance, so other scripts can reach this menu without a
    /// scene lookup.
    /// </summary>
    public static UpgradeManager myScript;
    /// <summary>
    /// Bike models, one per slot, in the same order as the unlock flag string and the per-bike
    /// arrays below. Bike number n (1-based) maps to index n - 1.
    /// </summary>
    [Header("Upgrade Details :")]
    public GameObject[] Bikes;
    public GameObject BikeLock;
    public GameObject Btn_Screen;
    public GameObject Panel_BikeUpgrades;
    public GameObject IAPBtn;
    public GameObject ShareButton;
    public GameObject Bike_2_TimerBtn;
    public GameObject Bike_5_TimerBtn;
    public GameObject Bike_7_TimerBtn;
    public GameObject Bike_2_IAPBtn;
    public GameObject Bike_5_IAPBtn;
    public GameObject Bike_7_IAPBtn;
    public GameObject WatchVideoButton;
    /// <summary>
    /// The 1-based number of the bike shown right now. It is not always the selected bike, because
    /// the player can browse to a locked one. Check_BikeValues, CheckLocks and the purchase methods
    /// all read it, so it must be set before they run.
    /// </summary>
    public int Count_Bike;
    /// <summary>
    /// Coin price per bike, indexed by bike number minus one. A bike can be bought only when
    /// Total_Coins is strictly greater than this value.
    /// </summary>
    public int[] BikeCost;
    public GameObject Btn_Next;
    public GameObject Btn_Buy;
    public GameObject Btn_WatchVideo;
    /// <summary>
    /// Seeded into CarVideoCountPref on the first run. It must hold one count per bike, separated
    /// by '_', because both Check_Bike and VideoSucces_UnlockCar index the split result by bike
    /// number minus one.
    /// </summary>
    public string CarVideoCount;
    public Text Text_VideoCount;

    public Text Text_BikePrice;
    public Text Text_BikeName;

    public Text Text_PowerPrice;
    public Text Text_HandlingPrice;
    public Text Text_BrakingPrice;

    /// <summary>
    /// Display names and base stat values per bike, indexed by bike number minus one. A stat's
    /// shown value is its base plus 5 per bought level, from 0 to 3.
    /// </summary>
    public string[] ms_BikeNames;
    public int[] u_PowerValues;
    public int[] u_HandlingValues;
    public int[] u_BrakingValues;

    /// <summary>
    /// Widgets for the mode screen. Set_BikeDetails fills them from the selected bike, not the
    /// browsed one.
    /// </summary>
    [Header("Mode Details :")]
    public Text Text_ModeBikeName;
    public Image im_BikeIcon;
    public Sprite[] BikeIcons;

    public Text Text_PowerValue;
    public Text Text_HandlingValue;
    public Text Text_BrakingValue;

    public GameObject Bar_PowerRed;
    public GameObject Bar_HandlingRed;
    public GameObject Bar_BrakingRed;

    public GameObject Bar_PowerGreen;
    public GameObject Bar_HandlingGreen;
    public GameObject Bar_BrakingGreen;

    public GameObject Bar_PowerWhite;
    public GameObject Bar_HandlingWhite;
    public GameObject Bar_BrakingWhite;

    /// <summary>
    /// Power, handling and braking use slots 0, 1 and 2 of this array and of Text_PricePHB. The
    /// "full" marker is shown only when that stat's level is 3.
    /// </summary>
    public GameObject[] UpgradeFullObjs;
    /// <summary>
    /// Upgrade prices per bike. x is the cost from level 0 to 1, y from 1 to 2, and z from 2 to 3.
    /// Each is truncated to int before it is compared or subtracted.
    /// </summary>
    public Vector3[] BikeUpgradePrices;
    public Text[] Text_PricePHB;
    /// <summary>
    /// Unlock_AllMissions walks the first 40 entries of this array, so it needs at least 40
    /// elements.
    /// </summary>
    public GameObject[] AllMissions_ToGoUnlock;

    //Time Locking

    protected internal DateTime Bike2SavedTime;
    protected internal DateTime Bike5SavedTime;
    protected internal DateTime Bike7SavedTime;

    /// <summary>
    /// Time elapsed since each timed bike's saved start moment. It is recomputed each FixedUpdate
    /// only while that bike's unlocked flag is false.
    /// </summary>
    TimeSpan Bike2DiffTime;
    TimeSpan Bike5DiffTime;
    TimeSpan Bike7DiffTime;

    public Text Text_Bike2Timer;
    public Text Text_Bike5Timer;
    public Text Text_Bike7Timer;

    /// <summary>
    /// Show the store price strings that Start reads for the three timed bikes, or "Buy" when no
    /// price has been stored.
    /// </summary>
    public Text Text_Bike2IAP;
    public Text Text_Bike5IAP;
    public Text Text_Bike7IAP;

    void Awake()
    {
        // Assigned before anything else in Awake so the static reference is ready for other
        // scripts' Start methods.
        myScript = this;
        // Fifteen flags, with only bike 1 unlocked. The string length caps bike numbers at 15,
        // because every lookup indexes this string by bike number minus one.
        if (!PlayerPrefs.HasKey (MyGamePrefs.Unlkd_Bikes)) {
			PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes,"100000000000000");
		}

		if (!PlayerPrefs.HasKey (MyGamePrefs.Selected_Bike)) {
			PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike,1);
        }

        // Ten glove flags with the first glove owned, plus glove 1 as the default selection. This
        // class seeds these keys but does not read them.
        if (!PlayerPrefs.HasKey (MyGamePrefs.Unlkd_Gloves)) {
			PlayerPrefs.SetString(MyGamePrefs.Unlkd_Gloves,"1000000000");
		}

		if (!PlayerPrefs.HasKey (MyGamePrefs.Selected_Glove)) {
			PlayerPrefs.SetInt(MyGamePrefs.Selected_Glove,1);
        }

        // The default comes from the inspector field CarVideoCount. Later decrements are written
        // back to this key, so the inspector value only matters on the first run.
        if (!PlayerPrefs.HasKey(MyGamePrefs.CarVideoCountPref))
        {
            PlayerPrefs.SetString(MyGamePrefs.CarVideoCountPref,CarVideoCount);
        }

        //Upgrades
        for (int i = 0; i < MyGamePrefs.Bike_UpgradePHB.Length; i++)
        {
            // Each bike gets its own upgrade key. "000" means power, handling and braking are all
            // at level 0, and each digit climbs to '3'.
            if (!PlayerPrefs.HasKey (MyGamePrefs.Bike_UpgradePHB[i]))
            {
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[i],"000");
            }
        }

        //Timers

        if(!PlayerPrefs.HasKey(MyGamePrefs.Bike_2_SavedTimer))
        {
            // Each timed bike's countdown starts the first time this runs and is never reset here.
            // The time is saved with DateTime.ToString and parsed with Convert.ToDateTime, both in
            // the invariant culture, so a change of the device's language or region reads it the same.
            PlayerPrefs.SetString(MyGamePrefs.Bike_2_SavedTimer, DateTime.Now.ToString(CultureInfo.InvariantCulture));
        }

        // Bikes 5 and 7 get their start moment seeded here too. All three timers share the same
        // first-run instant and differ only in how long they wait.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Bike_5_SavedTimer))
        {
            PlayerPrefs.SetString(MyGamePrefs.Bike_5_SavedTimer, DateTime.Now.ToString(CultureInfo.InvariantCulture));
        }

        if (!PlayerPrefs.HasKey(MyGamePrefs.Bike_7_SavedTimer))
        {
            PlayerPrefs.SetString(MyGamePrefs.Bike_7_SavedTimer, DateTime.Now.ToString(CultureInfo.InvariantCulture));
        }
        // The parsed start moments are cached in fields, so FixedUpdate does not read PlayerPrefs
        // every step.
        Bike2SavedTime = Convert.ToDateTime(PlayerPrefs.GetString(MyGamePrefs.Bike_2_SavedTimer), CultureInfo.InvariantCulture);
        Bike5SavedTime = Convert.ToDateTime(PlayerPrefs.GetString(MyGamePrefs.Bike_5_SavedTimer), CultureInfo.InvariantCulture);
        Bike7SavedTime = Convert.ToDateTime(PlayerPrefs.GetString(MyGamePrefs.Bike_7_SavedTimer), CultureInfo.InvariantCulture);
        // This has to run after the unlock string is seeded above. Otherwise the character lookups
        // would read an unset key.
        CheckTimerBikesStatus ();
        
    }

    void CheckTimerBikesStatus()
    {
       // Only switches the static unlocked flags to true and never back. A bike already unlocked,
       // by purchase or by an earlier timer, is skipped by FixedUpdate's countdown. Indices 1, 4
       // and 6 are bikes 2, 5 and 7.
       char[] TempCharBike = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
       if (TempCharBike[1] == '1') {MyGamePrefs.IsBike2Unlocked = true;}
       if (TempCharBike[4] == '1') {MyGamePrefs.IsBike5Unlocked = true;}
       if (TempCharBike[6] == '1') {MyGamePrefs.IsBike7Unlocked = true;}

    }

    /// <summary>
    /// Runs on every physics step. Each timed bike is handled on its own, and once its static flag
    /// is true its block is skipped for the rest of the session.
    /// </summary>
    void FixedUpdate()
    {
        if (!MyGamePrefs.IsBike2Unlocked)
        {
            // If the device clock now reads earlier than the saved moment, the difference is
            // negative, Days stays below 1, and no unlock happens.
            Bike2DiffTime = DateTime.Now - Bike2SavedTime;
            // The unlock fires once a whole day has passed, that is, when Days reaches 1.
            if (Bike2DiffTime.Hours >= 24 || Bike2DiffTime.Days >= 1) {
                // UnlockBike also calls Check_Bike, so the garage switches its view to bike 2 at
                // the moment it unlocks.
                UnlockBike (2);
                MyGamePrefs.IsBike2Unlocked = true;

            } else {
                // Shows the time left in the day as h:m:s without zero padding. For example, 5 h
                // 10 m 20 s elapsed gives "18:49:39", and 20 h 50 m 55 s gives "3:9:4".
                Text_Bike2Timer.text = "" + (23 - Bike2DiffTime.Hours) + ":"
                    + (59 - Bike2DiffTime.Minutes) + ":" + (59 - Bike2DiffTime.Seconds);
            }
        }

        if (!MyGamePrefs.IsBike5Unlocked)
        {
            Bike5DiffTime = DateTime.Now - Bike5SavedTime;
            // The unlock fires once Days reaches 2, a full 48 hours.
            if (Bike5DiffTime.Hours >= 48 || Bike5DiffTime.Days >= 2) {
                UnlockBike (5);
                MyGamePrefs.IsBike5Unlocked = true;

            } else {
                // Uses TotalHours so hours beyond the first day count down too. For example, 30 h
                // 15 m 0 s elapsed gives 47 - 30 = 17, so the text reads "17:44:59".
                Text_Bike5Timer.text = "" + (47 - (int)Bike5DiffTime.TotalHours) + ":"
                + (59 - Bike5DiffTime.Minutes) + ":" + (59 - Bike5DiffTime.Seconds);
            }
        }

        if (!MyGamePrefs.IsBike7Unlocked)
        {
            Bike7DiffTime = DateTime.Now - Bike7SavedTime;
            // The unlock fires once Days reaches 3, a full 72 hours. The text counts down from 71
            // through TotalHours in the same way as bike 5.
            if (Bike7DiffTime.Hours >= 72 || Bike7DiffTime.Days >= 3) {
                UnlockBike (7);
                MyGamePrefs.IsBike7Unlocked = true;

            } else {
                Text_Bike7Timer.text = "" + (71 - (int)Bike7DiffTime.TotalHours) + ":"
                + (59 - Bike7DiffTime.Minutes) + ":" + (59 - Bike7DiffTime.Seconds);
            }
        }
    }

    /// <summary>
    /// bikeIndex is 1-based. The method sets that flag in the unlock string, saves it, and then
    /// makes the bike the displayed one through Check_Bike, which also selects it because it is now
    /// unlocked.
    /// </summary>
    public void UnlockBike(int bikeIndex)
    {
        char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
        TempChar[bikeIndex - 1] = '1';
        PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(TempChar));
        Check_Bike (bikeIndex);
    }

	// Use this for initialization
	void Start () {
        // The browse position starts at the saved selection, which Awake guarantees exists, so the
        // menu opens on the bike the player last chose.
        Count_Bike = PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike);
        Check_Bike(PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));

        //Set IAP Prices

        if (AdsManager.Instance)
        {
            // Product slots 10, 11 and 12 belong to bikes 2, 5 and 7, matching the BuyProductID
            // calls at the end of the class. A price string stored under the product id replaces
            // the "Buy" label.
            Text_Bike2IAP.text = PlayerPrefs.GetString(AdsManager.Instance.productIds [10].id,"Buy");
            Text_Bike5IAP.text = PlayerPrefs.GetString(AdsManager.Instance.productIds [11].id,"Buy");
            Text_Bike7IAP.text = PlayerPrefs.GetString(AdsManager.Instance.productIds [12].id,"Buy");
        }
    }

    public void UnLock_AllBikes()
    {
        // All fifteen flags are set at once. Check_Bike then runs on the current bike, so its lock
        // and buttons update right away.
        PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "111111111111111");
        Debug.LogError(PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
        Tween_Upgrade.myScript.Btn_UnlockAllBikes();
        Check_Bike(Count_Bike);

        // These statics are set so FixedUpdate stops running the three countdowns this session.
        MyGamePrefs.IsBike2Unlocked = true;
        MyGamePrefs.IsBike5Unlocked = true;
        MyGamePrefs.IsBike7Unlocked = true;
    }

    public void Unlock_AllMissions()
    {
        // The count is saved first because the loop bound reads it back. The loop then treats the
        // first 40 mission entries as unlocked.
        PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions,40);
        for (int j = 0; j < PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions); j++) {
            // For each mission, child objects 4, 1 and 0 are hidden and its Button component is
            // enabled. This relies on every entry having at least five children in the same order.
            AllMissions_ToGoUnlock[j].gameObject.transform.GetChild(4).gameObject.SetActive(false);
            AllMissions_ToGoUnlock[j].gameObject.transform.GetChild(1).gameObject.SetActive(false);
            AllMissions_ToGoUnlock[j].gameObject.transform.GetChild(0).gameObject.SetActive(false);
            AllMissions_ToGoUnlock[j].GetComponent<Button>().enabled = true;
        }
        Tween_Store.myScript.Store_Btn_UnLALLMissions();
        Tween_Mode.myScript.Btn_UnlockMissins();
    }

    /// <summary>
    /// Handles the main action button in four cases. An owned bike is selected. Locked bike 2
    /// starts a share. Any other locked bike is bought when coins suffice. Otherwise the packs
    /// screen opens and the upgrade screen closes.
    /// </summary>
    public void Check_BikePurchase()
    {
        char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();

        if (TempChar [Count_Bike - 1] == '1') {
            PlayerPrefs.SetInt (MyGamePrefs.Selected_Bike, Count_Bike);
        } else if (TempChar [Count_Bike - 1] != '1' && Count_Bike == 2) { //Temp is Bike 2

            // Bike 2 is never sold for coins. While it is locked, this branch takes precedence
            // over the coin check.
            FacebookHandler.Instance.Share();
            // The unlock of bike 2 in ShareSuccess follows after a fixed 1.75 s delay scheduled with Invoke.
            Invoke("ShareSuccess",1.75f);

        }else if (BikeCost [Count_Bike - 1] < PlayerPrefs.GetInt (MyGamePrefs.Total_Coins)) {
            // Reached only when coins exceed BikeCost; equal coins fall through to the packs
            // screen. With 1200 coins and a cost of 1000, the bike unlocks and 200 coins remain.
            print ("Can Purhcase");
            TempChar [Count_Bike - 1] = '1';
            PlayerPrefs.SetString (MyGamePrefs.Unlkd_Bikes, new string (TempChar));


            // Total_Coins is read again here instead of reusing the value from the check above.
            // Both reads are of the same key within one call.
            PlayerPrefs.SetInt (MyGamePrefs.Total_Coins, PlayerPrefs.GetInt (MyGamePrefs.Total_Coins) - BikeCost [Count_Bike - 1]);

            // Check_Bike runs after the flag is saved, so it selects the bike and CheckLocks hides
            // the lock.
            MenuManager.myScript.Check_Coins (2.0f);

            Check_Bike (Count_Bike);

        } else {
            // The fallback when coins are not enough: the player is sent to the coin packs.
            Tween_Packs.myScript.Packs_In ();
            Tween_Upgrade.myScript.Upgrade_Out ();
        }
    }

    /// <summary>
    /// Starts a rewarded video of the Unlock kind. The unlock itself is applied later, presumably
    /// in VideoSucces_UnlockCar, outside this method.
    /// </summary>
    public void Check_videoButtonPurchase()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowRewardedVideo (RewardType.Unlock);
        }
    }

    /// <summary>
    /// Starts a rewarded video of the Coins kind. The coins are paid out by code outside this
    /// method.
    /// </summary>
    public void Check_RewardvideoBtn()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
        }
    }

    /// <summary>
    /// Takes one off the displayed bike's remaining video count and saves it. At zero or below, the
    /// bike is unlocked. For example, with "0_3_5" on bike 2, the count becomes "0_2_5" and the
    /// label reads "Watch 2 videos to Unlock".
    /// </summary>
    public void VideoSucces_UnlockCar()
    {
        string[] splitStr = PlayerPrefs.GetString(MyGamePrefs.CarVideoCountPref).Split('_');
        // int.Parse throws if the entry for this bike is missing or not a number, so CarVideoCount
        // must have an entry for every bike.
        int videosLeft = int.Parse(splitStr[Count_Bike - 1]);
        videosLeft--;
        splitStr[Count_Bike - 1] = videosLeft.ToString();

        PlayerPrefs.SetString(MyGamePrefs.CarVideoCountPref, string.Join("_", splitStr));

        // Reads the saved string back instead of reusing splitStr. The label and the unlock test
        // both use the value that was just written.
        string[] splitStr1 = PlayerPrefs.GetString(MyGamePrefs.CarVideoCountPref).Split('_');
        Text_VideoCount.text = "Watch " + splitStr1[Count_Bike - 1]+" videos to Unlock";

        // Uses <= so a count that was already at zero still unlocks the bike.
        if(int.Parse(splitStr1[Count_Bike - 1]) <= 0)
        {
            char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
            TempChar [Count_Bike - 1] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(TempChar));

            Check_Bike(Count_Bike);
        }

    }

	/// <summary>
	/// Unlocks bike 2, the bike the share serves, and refreshes the bike on screen.
	/// </summary>
	void ShareSuccess()
    {
        // Index 1 is bike 2, set without looking at Count_Bike. Check_Bike then refreshes
        // whichever bike is displayed when the delayed call runs.
        char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
        TempChar [1] = '1';
        PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(TempChar));
        Check_Bike(Count_Bike);
    }

    /// <summary>
    /// The central refresh. It sets Count_Bike first, because Check_BikeValues and CheckLocks read
    /// it. It then shows only the chosen model, selects the bike if it is unlocked, fills the texts
    /// and the main menu icon, and sets the arrow buttons and the lock buttons. BikeValue must be
    /// between 1 and Bikes.Length, and the other per-bike arrays must be at least that long.
    /// </summary>
    public void Check_Bike(int BikeValue)
    {
        Count_Bike = BikeValue;
        for (int j = 0; j < Bikes.Length; j++) {
            if (j == (BikeValue - 1)) {
                Bikes [j].gameObject.SetActive (true);

                char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
                string[] splitStr = PlayerPrefs.GetString(MyGamePrefs.CarVideoCountPref).Split('_');
                // Only unlocked bikes become the saved selection. Browsing to a locked bike leaves
                // Selected_Bike unchanged.
                if (TempChar[BikeValue - 1] == '1') {
                    PlayerPrefs.SetInt (MyGamePrefs.Selected_Bike, BikeValue);
                }

                Text_BikePrice.text = "" + BikeCost [BikeValue - 1];
                Text_BikeName.text = "" + ms_BikeNames [BikeValue - 1];
                Text_VideoCount.text = "Watch " + splitStr[BikeValue - 1]+" videos to Unlock";
                MenuManager.myScript.BikeIcon_Show.GetComponent<Image> ().sprite  = MenuManager.myScript.BikeIcons [BikeValue - 1];

                Check_BikeValues ();
            } else {
                Bikes [j].gameObject.SetActive (false);
            }
        }

        // The previous arrow is dimmed to a quarter of full opacity on bike 1, and the next arrow
        // on the last bike. BtnAct_BackBike and BtnAct_NextBike enforce the same limits.
        if (BikeValue > 1) {
            Tween_Upgrade.myScript.Btn_PrevBike.GetComponent<Image>().color = new Color(1.0f,1.0f,1.0f, 1f);
        } else {
            Tween_Upgrade.myScript.Btn_PrevBike.GetComponent<Image>().color = new Color(1.0f,1.0f,1.0f, 0.25f);
        }

        if (BikeValue < Bikes.Length) {
            Tween_Upgrade.myScript.Btn_NextBike.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1f);
        } else {
            Tween_Upgrade.myScript.Btn_NextBike.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.25f);
        }
       CheckLocks ();
    }

    /// <summary>
    /// Raises the power level, digit 0 of the bike's upgrade string, by one step. The price is
    /// chosen by the current digit: '0' uses x, '1' uses y, '2' uses z. At '3' nothing happens.
    /// Coins must be strictly greater than the price.
    /// </summary>
    public void Check_PurchasePower()
    {
        char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1]).ToCharArray();

        // Example: with "120", x = 100 and 500 coins, power moves to level 1 and the string
        // becomes "220"? No: this branch applies only when digit 0 is '0'. With "020", x = 100 and
        // 500 coins, the string becomes "120" and 400 coins remain.
        if (TempChar[0] == '0') {
            if (((int)BikeUpgradePrices[Count_Bike-1].x) < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)) {
                TempChar[0] = '1';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(TempChar));
                // The level is saved before the coins are taken. Both writes happen in the same
                // call, with no await or callback between them.
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - ((int)BikeUpgradePrices[Count_Bike-1].x)));
                // Refreshes the coin display and then the stat bars, so the new level and price
                // appear right away.
                MenuManager.myScript.Check_Coins(2.0f);
                Check_BikeValues ();
            } else {
                print ("Less Coins");
            }
        } else if (TempChar[0] == '1') {
            // The second step, from level 1 to 2, is priced by the y component.
            if (((int)BikeUpgradePrices[Count_Bike-1].y) < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)) {
                TempChar[0] = '2';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(TempChar));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - ((int)BikeUpgradePrices[Count_Bike-1].y)));
                MenuManager.myScript.Check_Coins(2.0f);
                Check_BikeValues ();
            } else {
                print ("Less Coins");
            }
        } else if (TempChar[0] == '2') {
            // The last step, from level 2 to 3, is priced by z. After it, Check_BikeValues shows
            // the full marker for this stat.
            if (((int)BikeUpgradePrices[Count_Bike-1].z) < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)) {
                TempChar[0] = '3';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(TempChar));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - ((int)BikeUpgradePrices[Count_Bike-1].z)));
                MenuManager.myScript.Check_Coins(2.0f);
                Check_BikeValues ();
            } else {
                print ("Less Coins");
            }
        }
    }

    /// <summary>
    /// Same flow as Check_PurchasePower, but for handling, digit 1 of the upgrade string. It uses
    /// the same x, y and z prices, so all three stats cost the same per step for a given bike.
    /// </summary>
    public void Check_PurchaseHandling()
    {
        char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1]).ToCharArray();
        if (TempChar[1] == '0') {
            if (((int)BikeUpgradePrices[Count_Bike-1].x) < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)) {
                TempChar[1] = '1';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(TempChar));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - ((int)BikeUpgradePrices[Count_Bike-1].x)));
                MenuManager.myScript.Check_Coins(2.0f);
                Check_BikeValues ();
            } else {
                print ("Less Coins");
            }
        } else if (TempChar[1] == '1') {
            // The second handling step, from level 1 to 2, uses the y price.
            if (((int)BikeUpgradePrices[Count_Bike-1].y) < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)) {
                TempChar[1] = '2';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(TempChar));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - ((int)BikeUpgradePrices[Count_Bike-1].y)));
                MenuManager.myScript.Check_Coins(2.0f);
                Check_BikeValues ();
            } else {
                print ("Less Coins");
            }
        } else if (TempChar[1] == '2') {
            // The last handling step, from level 2 to 3, uses the z price.
            if (((int)BikeUpgradePrices[Count_Bike-1].z) < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)) {
                TempChar[1] = '3';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(TempChar));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - ((int)BikeUpgradePrices[Count_Bike-1].z)));
                MenuManager.myScript.Check_Coins(2.0f);
                Check_BikeValues ();
            } else {
                print ("Less Coins");
            }
        }
    }

    /// <summary>
    /// Same flow again for braking, digit 2 of the upgrade string, with the shared x, y and z
    /// prices.
    /// </summary>
    public void Check_PurchaseBraking()
    {
        char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1]).ToCharArray();
        if (TempChar[2] == '0') {
            if (((int)BikeUpgradePrices[Count_Bike-1].x) < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)) {
                TempChar[2] = '1';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(TempChar));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - ((int)BikeUpgradePrices[Count_Bike-1].x)));
                MenuManager.myScript.Check_Coins(2.0f);
                Check_BikeValues ();
            } else {
                print ("Less Coins");
            }
        } else if (TempChar[2] == '1') {
            // The second braking step, from level 1 to 2, uses the y price.
            if (((int)BikeUpgradePrices[Count_Bike-1].y) < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)) {
                TempChar[2] = '2';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(TempChar));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - ((int)BikeUpgradePrices[Count_Bike-1].y)));
                MenuManager.myScript.Check_Coins(2.0f);
                Check_BikeValues ();
            } else {
                print ("Less Coins");
            }
        } else if (TempChar[2] == '2') {
            // The last braking step, from level 2 to 3, uses the z price.
            if (((int)BikeUpgradePrices[Count_Bike-1].z) < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)) {
                TempChar[2] = '3';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(TempChar));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - ((int)BikeUpgradePrices[Count_Bike-1].z)));
                MenuManager.myScript.Check_Coins(2.0f);
                Check_BikeValues ();
            } else {
                print ("Less Coins");
            }
        }
    }

    /// <summary>
    /// Redraws the three stat rows for the displayed bike from its upgrade digits. The text shows
    /// current/max, where max is base + 15. Bars fill to value / 200 through ValueTo. The green bar
    /// shows the current value. The red bar's target grows with the level. The white bar is fixed
    /// at base + 25.
    /// </summary>
    public void Check_BikeValues()
    {

        char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1]).ToCharArray();

        // Convert.ToInt32 on a char returns its character code, and '0' is 48, so subtracting 48
        // gives the digit. For example, with base 40 and digit '2', the value is 40 + 2 * 5 = 50,
        // and the text reads "50/55".
        int PowervalueUpon = u_PowerValues [Count_Bike-1] + (((Convert.ToInt32(TempChar[0])) - 48) * 5);
        int HandlingvalueUpon = u_HandlingValues [Count_Bike-1] + (((Convert.ToInt32(TempChar[1])) - 48) * 5);
        int BrakingvalueUpon = u_BrakingValues [Count_Bike-1] + (((Convert.ToInt32(TempChar[2])) - 48) * 5);

        Text_PowerValue.text = "" + PowervalueUpon +"/"+(u_PowerValues [Count_Bike-1]+ 15);
        Text_HandlingValue.text = "" + HandlingvalueUpon +"/"+(u_HandlingValues [Count_Bike-1]+ 15);
        Text_BrakingValue.text = "" + BrakingvalueUpon +"/"+(u_BrakingValues [Count_Bike-1]+ 15);
        if (TempChar [0] == '0') {
            Text_PricePHB [0].text = "" + (int)BikeUpgradePrices [Count_Bike - 1].x;
            UpgradeFullObjs[0].gameObject.SetActive (false);
            // The fill fraction is the value divided by 200. A value of 50 fills a quarter of the
            // bar, and 200 fills it completely.
            ValueTo.FillAmountTo (Bar_PowerGreen, (PowervalueUpon) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            // At level 0 the red bar targets base + 10. At levels 1 and 2 it targets base + 15 and
            // base + 20. For example, base 40 at level 0 gives red 50 / 200 = 0.25 and green 40 /
            // 200 = 0.2.
            ValueTo.FillAmountTo (Bar_PowerRed, (((u_PowerValues [Count_Bike - 1])+10)) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }
        if (TempChar [0] == '1') {
            Text_PricePHB [0].text = "" + (int)BikeUpgradePrices [Count_Bike - 1].y;
            UpgradeFullObjs[0].gameObject.SetActive (false);
            ValueTo.FillAmountTo (Bar_PowerGreen, (PowervalueUpon) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_PowerRed, (((u_PowerValues [Count_Bike - 1])+15)) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }
        if (TempChar [0] == '2') {
            Text_PricePHB [0].text = "" + (int)BikeUpgradePrices [Count_Bike - 1].z;
            UpgradeFullObjs[0].gameObject.SetActive (false);
            ValueTo.FillAmountTo (Bar_PowerGreen, (PowervalueUpon) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_PowerRed, (((u_PowerValues [Count_Bike - 1])+20)) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }
        // At level 3 the price label is blanked and the full marker is shown. Green and red both
        // fill to base + 25, the same as the white bar, while the text still reads base + 15.
        if (TempChar [0] == '3') {
            Text_PricePHB [0].text = "";
            UpgradeFullObjs[0].gameObject.SetActive (true);
            ValueTo.FillAmountTo (Bar_PowerGreen, (u_PowerValues [Count_Bike - 1] + 25) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_PowerRed, (u_PowerValues [Count_Bike - 1] + 25) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }

        // The handling row follows the same four cases as power, using digit 1 and array slot 1.
        if (TempChar [1] == '0') {
            Text_PricePHB [1].text = "" + (int)BikeUpgradePrices [Count_Bike - 1].x;
            UpgradeFullObjs[1].gameObject.SetActive (false);
            ValueTo.FillAmountTo (Bar_HandlingGreen, (HandlingvalueUpon) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_HandlingRed, (((u_HandlingValues [Count_Bike - 1])+10)) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }
        if (TempChar [1] == '1') {
            Text_PricePHB [1].text = "" + (int)BikeUpgradePrices [Count_Bike - 1].y;
            UpgradeFullObjs[1].gameObject.SetActive (false);
            ValueTo.FillAmountTo (Bar_HandlingGreen, (HandlingvalueUpon) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_HandlingRed, (((u_HandlingValues [Count_Bike - 1])+15)) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }
        if (TempChar [1] == '2') {
            Text_PricePHB [1].text = "" + (int)BikeUpgradePrices [Count_Bike - 1].z;
            UpgradeFullObjs[1].gameObject.SetActive (false);
            ValueTo.FillAmountTo (Bar_HandlingGreen, (HandlingvalueUpon) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_HandlingRed, (((u_HandlingValues [Count_Bike - 1])+20)) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }
        if (TempChar [1] == '3') {
            Text_PricePHB [1].text = "";
            UpgradeFullObjs[1].gameObject.SetActive (true);
            ValueTo.FillAmountTo (Bar_HandlingGreen, (u_HandlingValues [Count_Bike - 1] + 25) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_HandlingRed, (u_HandlingValues [Count_Bike - 1] + 25) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }

        // The braking row follows the same four cases, using digit 2 and array slot 2.
        if (TempChar [2] == '0') {
            Text_PricePHB [2].text = "" + (int)BikeUpgradePrices [Count_Bike - 1].x;
            UpgradeFullObjs[2].gameObject.SetActive (false);
            ValueTo.FillAmountTo (Bar_BrakingGreen, (BrakingvalueUpon) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_BrakingRed, (((u_BrakingValues [Count_Bike - 1])+10)) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }
        if (TempChar [2] == '1') {
            Text_PricePHB [2].text = "" + (int)BikeUpgradePrices [Count_Bike - 1].y;
            UpgradeFullObjs[2].gameObject.SetActive (false);
            ValueTo.FillAmountTo (Bar_BrakingGreen, (BrakingvalueUpon) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_BrakingRed, (((u_BrakingValues [Count_Bike - 1])+15)) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }
        if (TempChar [2] == '2') {
            Text_PricePHB [2].text = "" + (int)BikeUpgradePrices [Count_Bike - 1].z;
            UpgradeFullObjs[2].gameObject.SetActive (false);
            ValueTo.FillAmountTo (Bar_BrakingGreen, (BrakingvalueUpon) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_BrakingRed, (((u_BrakingValues [Count_Bike - 1])+20)) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }
        if (TempChar [2] == '3') {
            Text_PricePHB [2].text = "";
            UpgradeFullObjs[2].gameObject.SetActive (true);
            ValueTo.FillAmountTo (Bar_BrakingGreen, (u_BrakingValues [Count_Bike - 1] + 25) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo (Bar_BrakingRed, (u_BrakingValues [Count_Bike - 1] + 25) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);

        }


        // The white bars do not depend on any level. Each one fills to its stat's base + 25 over
        // 200.
        ValueTo.FillAmountTo (Bar_PowerWhite, (u_PowerValues [Count_Bike - 1] + 25) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
        ValueTo.FillAmountTo (Bar_HandlingWhite, (u_HandlingValues [Count_Bike - 1] + 25) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
        ValueTo.FillAmountTo (Bar_BrakingWhite, (u_BrakingValues [Count_Bike - 1] + 25) / 2.0f / 100.0f, 1.0f, 0.0f, iTween.EaseType.easeOutExpo);
    }

    /// <summary>
    /// Sets the lock icon and the action buttons from the displayed bike's flag. iTween slides each
    /// button to local x = 0 to show it, or to 1500 to move it off screen. There are four cases:
    /// unlocked, locked bike 2, locked bike 5 or 7, and any other locked bike.
    /// </summary>
    public void CheckLocks()
    {
        char[] TempChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
        if (TempChar [Count_Bike - 1] == '1') {
            // For an unlocked bike, the lock shrinks away and only the Next button slides in. Buy,
            // share and video buttons slide out, the store button is hidden, and all timer and
            // store buttons for timed bikes move off.
            iTween.ScaleTo (BikeLock.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
            iTween.MoveTo (Btn_Next.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Btn_Buy.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (ShareButton.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (WatchVideoButton.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            IAPBtn.SetActive (false);
            CloseAllTimerBtns ();
        } else if (TempChar [Count_Bike - 1] != '1' && Count_Bike == 2) {
            // For locked bike 2, only bike 2's timer and store buttons slide in, with the lock
            // shown and the store button enabled. ShareButton is not moved in this case.
            iTween.ScaleTo (BikeLock.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
            iTween.MoveTo (Btn_Next.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Btn_Buy.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (WatchVideoButton.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            IAPBtn.SetActive (true);
            iTween.MoveTo (Bike_2_TimerBtn.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_2_IAPBtn.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_5_TimerBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_5_IAPBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_7_TimerBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_7_IAPBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        }else if (TempChar [Count_Bike - 1] != '1' && Count_Bike == 5) {
            // Locked bike 5 brings in only its own timer and store buttons. Bike 2's and bike 7's
            // buttons are moved off.
            iTween.ScaleTo (BikeLock.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
            iTween.MoveTo (Btn_Next.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Btn_Buy.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (WatchVideoButton.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            IAPBtn.SetActive (true);
            iTween.MoveTo (Bike_2_TimerBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_2_IAPBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_5_TimerBtn.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_5_IAPBtn.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_7_TimerBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_7_IAPBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        }else if (TempChar [Count_Bike - 1] != '1' && Count_Bike == 7) {
            // Locked bike 7 brings in only its own timer and store buttons. Bike 2's and bike 5's
            // buttons are moved off.
            iTween.ScaleTo (BikeLock.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
            iTween.MoveTo (Btn_Next.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Btn_Buy.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (WatchVideoButton.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            IAPBtn.SetActive (true);
            iTween.MoveTo (Bike_2_TimerBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_2_IAPBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_5_TimerBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_5_IAPBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_7_TimerBtn.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Bike_7_IAPBtn.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        }else{
            // Any other locked bike is sold for coins. Buy slides in, Next and share slide out,
            // and the timer buttons are cleared. The lock's pop-in here takes 0.5 s instead of
            // 0.25 s.
            iTween.ScaleTo (BikeLock.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
            iTween.MoveTo (Btn_Next.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (Btn_Buy.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo (ShareButton.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            IAPBtn.SetActive (true);
            CloseAllTimerBtns ();
        }
    }

    /// <summary>
    /// Moves all six timed-bike buttons to x = 1500. It is used by CheckLocks whenever the
    /// displayed bike is not one of the three locked timed bikes.
    /// </summary>
    void CloseAllTimerBtns()
    {
        iTween.MoveTo (Bike_2_TimerBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo (Bike_2_IAPBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo (Bike_5_TimerBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo (Bike_5_IAPBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo (Bike_7_TimerBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo (Bike_7_IAPBtn.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
    }

    public void PurchaseCheck_Power(int UpgradeBikeNo)
    {

    }

    /// <summary>
    /// The upper limit is Bikes.Length, so the browse index stays within the model array.
    /// Check_Bike then refreshes everything for the new bike.
    /// </summary>
    public void BtnAct_NextBike()
    {
        if (Count_Bike < Bikes.Length) {
            Count_Bike++;
            Check_Bike (Count_Bike);
        }
    }

    /// <summary>
    /// Stops at bike 1 because every lookup subtracts one from Count_Bike.
    /// </summary>
    public void BtnAct_BackBike()
    {
        if (Count_Bike > 1) {
            Count_Bike--;
            Check_Bike (Count_Bike);
        }
    }

    /// <summary>
    /// Grows both the upgrade panel and Btn_Screen to full size after 0.1 s.
    /// </summary>
    public void Call_BikeUpgrades()
    {
        iTween.ScaleTo(Panel_BikeUpgrades.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Btn_Screen.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));
    }

    /// <summary>
    /// Shrinks the upgrade panel and keeps Btn_Screen at full size. Call_Gloves below makes the
    /// same two calls.
    /// </summary>
    public void Call_ColorPalet()
    {
        iTween.ScaleTo(Panel_BikeUpgrades.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Btn_Screen.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));
    }

    public void Call_Gloves()
    {
        iTween.ScaleTo(Panel_BikeUpgrades.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Btn_Screen.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));
    }

    /// <summary>
    /// Shrinks both the upgrade panel and Btn_Screen to zero over 0.5 s.
    /// </summary>
    public void Upgrades_Out()
    {
        iTween.ScaleTo(Panel_BikeUpgrades.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Btn_Screen.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
    }

    public void Set_BikeDetails()
    {
        // Uses the selected bike, not a locked one the player browsed to last.
        Text_ModeBikeName.text = "" + ms_BikeNames[PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike) - 1];
        // BikeIcons here is this class's own sprite array. Check_Bike uses MenuManager's BikeIcons
        // instead, so both arrays need the same bike order.
        im_BikeIcon.sprite = BikeIcons[PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike) - 1];
    }

    //IAP Purchaes
    public void Btn_Buy_Bike2()
    {
        // Does nothing when no Purchaser instance exists. Slot 10 is the product whose price Start
        // shows for bike 2. Slots 11 and 12 below match bikes 5 and 7 in the same way.
        if(Purchaser.Instance)
        {
            Purchaser.Instance.BuyProductID (10);
        }
    }

    public void Btn_Buy_Bike5()
    {
        if(Purchaser.Instance)
        {
            Purchaser.Instance.BuyProductID (11);
        }
    }

    public void Btn_Buy_Bike7()
    {
        if(Purchaser.Instance)
        {
            Purchaser.Instance.BuyProductID (12);
        }
    }
}
