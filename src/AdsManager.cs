/*
 * Turns store purchases, rewarded videos, promo codes, share and rate actions and more-games
 * installs into coins or unlock flags saved in PlayerPrefs, and decides which interstitial or
 * video ad to show on each page. Settings such as product ids, placement lists, bonuses and
 * messages come from the inherited base, whose loading Start begins. Every coin change goes
 * through AddCoins, which saves the total, raises CoinsAddedEvent and refreshes whichever coin
 * labels are on screen. Ad choice shares canRequestAd, alternativeAdsString and currentPage
 * between ShowAds, RequestAd and the delay coroutine, so these must be changed together.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;

public class AdsManager : ReadXML
{
    static AdsManager _instance;

    /// <summary>
    /// Lazy lookup: the cached instance is returned, and the scene is searched again whenever it is
    /// null or destroyed; nothing here creates one, so the result stays null when no AdsManager
    /// exists.
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
            }
            return _instance;
        }
    }

    public delegate void CoinsAdded(int total);
    /// <summary>
    /// Raised by AddCoins with the new saved total after every change, including zero or negative
    /// amounts.
    /// </summary>
    public static event CoinsAdded CoinsAddedEvent;

    void Awake()
    {
        // Don't destroy adsmanager on scene loading
        DontDestroyOnLoad(gameObject);

        // The object survives scene loads, so this subscription lasts for the app's life; each
        // AdsManager that wakes adds its own.
        AdmobHandler.VideoAdLoadStatusEvent += AdmobVideoHandler;
    }

    void Start()
    {
        StartCoroutine(LoadBaseXMLData());
        // The key is only written after the web request succeeds, so a failed count is tried again
        // on the next launch.
        if (!PlayerPrefs.HasKey("CountIncreasedOnInstall"))
        {
            // Increase App Install count
            StartCoroutine(IncreaseInstallCount());
        }
    }

    #region IAP

    /// <summary>
    /// Matches the id by position in productIds, testing entries 0 to 13 in order; the first match
    /// wins. An unknown id tests all fourteen, so productIds must hold at least that many, and it
    /// still reaches the shared refresh and tracking at the end.
    /// </summary>
    public void PurchaseSuccess(string productId)
    {
        if (productId == productIds[0].id) // 5000 coins
        {
            AddCoins(5000, true);
        }
        else if (productId == productIds[1].id) //10000 coins
        {

            AddCoins(10000, true);
        }
        else if (productId == productIds[2].id) //25000 coins
        {
            AddCoins(25000, true);
        }
        else if (productId == productIds[3].id) //50000 coins
        {
            AddCoins(50000, true);
        }
        else if (productId == productIds[4].id) //100000 coins
        {
            AddCoins(100000, true);
        }
        else if (productId == productIds[5].id) //Remove ads
        {
            Debug.Log("No Ads");
            PurchasedNoAds();
        }
        else if (productId == productIds[6].id) //Unlock-all-bikes
        {
            Debug.Log("Unlock All Bikes");
            // Each character of Unlkd_Bikes is one bike's flag; fifteen '1' characters mark every
            // slot unlocked.
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "111111111111111");

            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.UnLock_AllBikes();
            }
        }
        else if (productId == productIds[7].id) //Full-version
        {
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "111111111111111");
            // Missions are stored as an integer count, set to 20 here, not as per-level flags.
            PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 20);
            PlayerPrefs.SetString(MyGamePrefs.EndlessStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.TimeTrailStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.FreeRideStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.HighWayStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.SnowLandStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.DesertStatus, "true");

            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.UnLock_AllBikes();
            }
            Debug.Log("Unlock All Bikes");
        }
        else if (productId == productIds[8].id) //Unlock-all-Missions
        {
            PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 20);
            PlayerPrefs.SetString(MyGamePrefs.EndlessStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.TimeTrailStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.FreeRideStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.HighWayStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.SnowLandStatus, "true");
            PlayerPrefs.SetString(MyGamePrefs.DesertStatus, "true");
            Debug.Log("Unlock All Missions");

            if (Tween_Mode.myScript)//Update Level Status
            {
                Tween_Mode.myScript.CheckModesLock();
                Tween_Mode.myScript.Btn_UnlockAllLevels.SetActive(false);
            }

            if (Tween_Themes.myScript)//Update Level Status
            {
                Tween_Themes.myScript.CheckThemesLock();
                Tween_Themes.myScript.Btn_UnlockAllLevels.SetActive(false);
            }
        }
        else if (productId == productIds[9].id) //Unlock-all-BikesMissions
        {
            //Unlock-all-Bikes
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "111111111111111");

            //Unlock-all-Missions
            PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 20);

            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.UnLock_AllBikes();
            }
        }
        else if (productId == productIds[10].id) //Unlock-BMW-S1000RR
        {
            // Sets one zero-based character of the saved bike flags, so Unlkd_Bikes must already
            // hold at least two characters; Check_Bike gets the slot plus one, here slot 1 and
            // Check_Bike(2).
            char[] unlockArray = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
            unlockArray[1] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(unlockArray));

            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.Check_Bike(2);
            }
        }
        else if (productId == productIds[11].id) //Unlock-Kawasaki-H2R
        {
            char[] unlockArray = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
            unlockArray[4] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(unlockArray));

            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.Check_Bike(5);
            }
        }
        else if (productId == productIds[12].id) //Unlock-KTM-RC-2017
        {
            char[] unlockArray = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
            unlockArray[6] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(unlockArray));

            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.Check_Bike(7);
            }
        }
        else if (productId == productIds[13].id) //Unlock-Yamaha-R3-coins
        {
            // Grants 10000 coins without a toast, then sets bike slot 4 like the other single-bike
            // branches.
            AddCoins(10000, false);
            char[] unlockArray = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
            unlockArray[4] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(unlockArray));

            if (MenuManager.myScript)
            {
                MenuManager.myScript.Check_Coins(2);
            }
        }

        //Update Level Status
        if (Tween_Mode.myScript)
        {
            // Reached after every branch, also for an unmatched id, so open screens re-check locks
            // and store buttons against the new prefs.
            Tween_Mode.myScript.CheckLevelVisibility();
        }

        //Update Store
        if (Tween_Store.myScript)
        {
            Tween_Store.myScript.CheckButtonVisibility();
            Tween_Store.myScript.CloseSpecialBtn();
        }

        if (Tween_Packs.myScript)
        {
            Tween_Packs.myScript.CloseSpecialBtn();
        }

        // Tracking runs for every id passed in, whether or not a branch matched.
        CrashlyticsHandler.TrackPurchaseEvent(productId);
        Debug.Log("purchased successfully : " + productId);
    }

    private void PurchasedNoAds()
    {
        // Save Key indicating Remove Ads Purchase
        PlayerPrefs.SetString("NoAdsRequired", "success");
    }

    /// <summary>
    /// Only the key's presence counts; any stored value, even an empty one, means ads were bought.
    /// </summary>
    public bool isPurchasedNoads()
    {
        // Check ads key
        if (PlayerPrefs.HasKey("NoAdsRequired"))
        {
            return true;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Reports one install with the app identifier as query; yielding the WWW resumes the coroutine
    /// when the request ends, and the guard key is set only when there is no error.
    /// </summary>
    IEnumerator IncreaseInstallCount()
    {
        WWW www = new WWW("http://games-stats.example/gamedownload/installcount.php?gamesid=" + Application.identifier);
        yield return www;
        if (www.error == null)
        {
            Debug.Log("Download count increased Successfully");
            PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
        }
        else
        {
            Debug.Log("Download count couldn't be increased");
        }
    }

    #region MoreGames

    public bool isGameInstalled(string packageName)
    {
        // Delegates to the native helper; the result gates the more-games bonus in
        // HandleMoreGamesDownload.
        return CaltaVoLibHandler.Instance.IsGameInstalled(packageName);
    }

    #endregion


    /// <summary>
    /// Adds the coins.
    /// </summary>
    /// <param name="addCoins">Add coins.</param>
    public void AddCoins(int addCoins, bool showToast = false)
    {
        // Read, add, write: a missing key reads as 0, so a first AddCoins(500) saves 500. Negative
        // amounts subtract, and the int sum wraps on overflow.
        int totalCoins = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);
        totalCoins += addCoins;
        PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, totalCoins);
        Debug.Log(PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) + " Toal Coins After Adding");
        // Toast only when asked for and the amount is positive; AddCoins(0, true) stays silent.
        if (showToast && addCoins > 0)
        {
            ShowToast(addCoins + " Coins added successfully");
        }

        if (CoinsAddedEvent != null)
        {
            CoinsAddedEvent(totalCoins);
        }

        if (Tween_Packs.myScript != null)
        {
            // Each label is re-read from PlayerPrefs; the null checks let this run in any scene
            // where some of these screens do not exist.
            Tween_Packs.myScript.txt_packs_ToalCons_top.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
        }
        if (MenuManager.myScript != null)
        {
            MenuManager.myScript.txt_TotalCoins_menu.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
        }
        if (ScoreManager.myScript != null)
        {
            ScoreManager.myScript.Total_lc_Coins.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
        }

        // The guard tests the instance but writes a static label field.
        if (Tween_Social.myScript != null)
        {
            // To make sure game sceen Empty Crashes Not Caused
            Tween_Social.txt_TotalCoin_Social_Static.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
        }
        if (Tween_Packs1.myScript != null)
        {
            // To make sure game sceen Empty Crashes Not Caused
            Tween_Packs1.myScript.txt_TotalCoin_PacksUpgrade.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
        }

        if (Tween_Upgrade.myScript != null)
        {
            // To make sure game sceen Empty Crashes Not Caused
            Tween_Upgrade.myScript.txt_UpgateCoinsTotal_top.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
        }
    }

    #region Admob_Alert_Dialog
    /// <summary>
    /// Remembers which dialog was opened last so AlertCallback knows what a yes means; opening
    /// another alert overwrites it.
    /// </summary>
    AlertType alertType;
    /// <summary>
    /// A null or empty second label is passed as an empty string, so a single-button alert still
    /// calls ShowAlert with all five arguments.
    /// </summary>
    public void ShowAlertDialog(string msg, string yesButtonName, string noButtonName = null, AlertType currentAlert = AlertType.None)
    {
        alertType = currentAlert;
        if (string.IsNullOrEmpty(noButtonName))
        {
            noButtonName = string.Empty;
        }
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, false);
    }

    /// <summary>
    /// Differs from ShowAlertDialog only by passing true as the last argument, and it does not
    /// reset alertType, so that keeps its earlier value.
    /// </summary>
    public void ShowDialogWithEdittext(string msg, string yesButtonName, string noButtonName)
    {
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, true);
    }

    public void ShowPromoPopup()
    {
        ShowDialogWithEdittext("Enter promo code", "Ok", "Cancel");
    }

    /// <summary>
    /// A code counts only when promoSuccessCode is set and the entered text equals it exactly.
    /// Redeemed codes are appended to PromoSuccessCodes with a "_" prefix, code X becoming "_X",
    /// and the Contains check refuses a second use.
    /// </summary>
    void PromoCallback(string enteredCode)
    {
        Debug.Log("Promocode entered is :: " + enteredCode);

        if (!string.IsNullOrEmpty(promoSuccessCode) && enteredCode.Equals(promoSuccessCode))
        {
            if (!PlayerPrefs.GetString("PromoSuccessCodes", string.Empty).Contains("_" + promoSuccessCode))
            {
                PlayerPrefs.SetString("PromoSuccessCodes", PlayerPrefs.GetString("PromoSuccessCodes") + "_" + promoSuccessCode);
                PromoSuccess();
                ShowToast("Promo code applied successfully");
            }
            else
            {
                ShowToast("Promo code is valid for one time");
            }
        }
        else
        {
            ShowToast("Invalid code entered");
        }
    }
    void PromoSuccess()
    {
        // No toast here because PromoCallback shows its own message after this.
        AddCoins(promoBonus);
    }

    /// <summary>
    /// Acts only on the literal result "yes", choosing by alertType; None and any other result do
    /// nothing.
    /// </summary>
    void AlertCallback(string input)
    {
        Debug.Log("Alert dialog call back :: " + input);
        if (input.Equals("yes"))
        {
            switch (alertType)
            {
                case AlertType.Quit:
                    Application.Quit();
                    break;
                case AlertType.Rate:
                    RateGame();
                    break;
                case AlertType.Share:
                    FacebookHandler.Instance.Share();
                    break;
            }
        }
        else if (input.Equals("no"))
        {

        }
    }

    #endregion

    #region Share_Game

    public void ShowShareDialog()
    {
        ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }

    /// <summary>
    /// Prompts only when the level number is listed in shareLevels.
    /// </summary>
    public void ShowShareDialog(int currentLevel)
    {
        if (shareLevels.Contains(currentLevel))
        {
            ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
        }
    }

    /// <summary>
    /// The first call grants shareBonus without a toast and sets the flag; later calls grant
    /// nothing.
    /// </summary>
    public void ShareCallback()
    {
        if (!IsShared)
        {
            AddCoins(shareBonus);
            PlayerPrefs.SetString("SharedAlready", "Done");
        }
    }

    public bool IsShared
    {
        get
        {
            return PlayerPrefs.HasKey("SharedAlready");
        }
    }

    #endregion

    #region Rate_Game

    public void ShowRateDialog()
    {
        // Asking to rate the game
        if (!IsRated)
        {
            // Shown only until the rated flag exists.
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    public void ShowRateDialog(int currentLevel)
    {
        // Asking to rate the game
        if (rateLevels.Contains(currentLevel) && !IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    /// <summary>
    /// Opens the store page, then grants rateBonus once; the flag is set when the page opens,
    /// whatever the player does there.
    /// </summary>
    public void RateGame()
    {
        // Rate App
        Application.OpenURL("market://details?id=" + Application.identifier);
        if (!IsRated)
        {
            AddCoins(rateBonus, true);
            PlayerPrefs.SetString("RatedAlready", "Done");
        }
    }

    public bool IsRated
    {
        get
        {
            return PlayerPrefs.HasKey("RatedAlready");
        }
    }

    #endregion

    public void ShowToast(string msg)
    {
        CaltaVoLibHandler.Instance.ShowToast(msg);
    }

    /// <summary>
    /// Handles the more games download.
    /// </summary>
    public void HandleMoreGamesDownload()
    {
        // Credits only when the promoted package is now installed. Installed packages are appended
        // to DOWNLOADED_GAMES with "#" between them, so "a" then "b" gives "a#b". The coin value
        // is looked up by package name.
        if (!isGameInstalled(currentPackageMoreGame))
        {
            return;
        }

        if (!PlayerPrefs.HasKey(DOWNLOADED_GAMES))
        {
            PlayerPrefs.SetString(DOWNLOADED_GAMES, currentPackageMoreGame);
        }
        else
        {
            PlayerPrefs.SetString(DOWNLOADED_GAMES, PlayerPrefs.GetString(DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
        }

        //Add Appinstall bonus coins...
        AddCoins(moreGamesPopupBundleIdsValues[currentPackageMoreGame]);
        // AddCoins above runs for any value; the toast is shown only when it is positive.
        if (moreGamesPopupBundleIdsValues[currentPackageMoreGame] > 0)
        {
            ShowToast("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues[currentPackageMoreGame] + " coins");
        }
        MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(false);
        // The current package and its texture are cleared before the details are saved by the
        // coroutine.
        currentPackageMoreGame = string.Empty;
        moreGamesPopupTexture = null;

        StartCoroutine(SaveMoreGameDetails());
    }

    #region Rewarded_Video

    /// <summary>
    /// Stores the type for VideoRewardSuccess. With Unity on top, Unity is tried first (rewarded
    /// ad, or skippable when the type is None), then Vungle, then an AdMob request, each only when
    /// the one before returned false; otherwise AdMob is requested first and its load result
    /// arrives in AdmobVideoHandler.
    /// </summary>
    public void ShowRewardedVideo(RewardType type)
    {
        currentRewardType = type;
        // showing based on order selected... Just one line tweak to change which is on top
        if (isUnityVideoOnTop)
        {
            if (type != RewardType.None ? !UnityVideoHandler.Instance.ShowRewardedAd() : !UnityVideoHandler.Instance.ShowSkippableAd())
            {
                if (!VungleAdsHandler.Instance.ShowRewardAd())
                {
                    AdmobHandler.Instance.RequestRewardBasedVideo();
                }
            }
        }
        else
        {
            AdmobHandler.Instance.RequestRewardBasedVideo();
        }
    }

    /// <summary>
    /// Fallback when AdMob reports no video: with Unity on top, Unity was already tried before
    /// AdMob, so only Vungle is tried; otherwise Unity's rewarded ad, then Vungle.
    /// </summary>
    void AdmobVideoHandler(bool loaded)
    {
        if (!loaded)
        {
            if (isUnityVideoOnTop)
            {
                VungleAdsHandler.Instance.ShowRewardAd();
            }
            else
            {
                if (!UnityVideoHandler.Instance.ShowRewardedAd())
                    VungleAdsHandler.Instance.ShowRewardAd();
            }
        }
    }


    /// <summary>
    /// Grants the reward for the type stored by ShowRewardedVideo, then resets it to None, so a
    /// repeated success call without a new request grants nothing.
    /// </summary>
    public void VideoRewardSuccess()
    {
        Debug.Log("VideoRewardSuccess here");
        switch (currentRewardType)
        {
            case RewardType.None: break;
            case RewardType.Coins:
                AddCoins(500, true);
                break;
            case RewardType.Unlock:
                if (UpgradeManager.myScript)
                {
                    UpgradeManager.myScript.VideoSucces_UnlockCar();
                }
                break;
            case RewardType.WatchToResume:
                if (GameManager.myScript)
                {
                    GameManager.myScript.WatchVideoToResumePanal.WatchSuccess();
                }
                break;
            case RewardType.DoubleReward:
                // Adds the level's coins again, so they count twice; ScoreManager and Tween_LC
                // instances must exist here.
                AddCoins(ScoreManager.myScript.Coins_Total);
                ScoreManager.myScript.DoubleReward_TxtUpdate(ScoreManager.myScript.Coins_Total * 2);
                    ShowToast("Double Reward Added Successfully");
                Tween_LC.myScript.Btn_Doublereward.SetActive(false);
                Debug.Log("DoubleReward");
				break;
			case RewardType.coins1000:
			AddCoins(1000, true);
				break;

        }

        if (ScoreManager.myScript)
        {
            ScoreManager.myScript.Total_lc_Coins.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
        }

        currentRewardType = RewardType.None;
    }

    #endregion

    #region Ads_Related


    public void SetStatusWithDelay(ReachedPage page, float delay, int levelNum = 0)
    {
        // Runs SetStatus after the delay in seconds through the coroutine below.
        StartCoroutine(SetStatus(page, delay, levelNum));
    }

    IEnumerator SetStatus(ReachedPage page, float delay, int levelNum = 0)
    {
        yield return new WaitForSeconds(delay);
        SetStatus(page, levelNum);
    }

    public void SetStatus(ReachedPage page, int levelNum = 0)
    {
        // Marks the first menu visit once; later visits leave the key as it is.
        if (page == ReachedPage.Menu && !PlayerPrefs.HasKey("GameOpenedForFirstTime"))
        {
            PlayerPrefs.SetString("GameOpenedForFirstTime", "PlayedAlready");
        }
        // RequestAd reads this page; during the video cooldown it is still stored and used when
        // MakeRequestAdAvailable ends.
        currentPage = page;
        if (canRequestAd)
        {
            RequestAd();
        }
        // For tracking
        CrashlyticsHandler.TrackEvent(page, levelNum);
    }

    //Handle this in buttons
    public void ShowAdsAfterButtonClick(ReachedPage page)
    {
        // The page's enum value is turned into text and searched for in the placement strings.
        ShowAds((int)page);
    }



    public void ShowMoreGames()
    {
        // A value containing "com." opens a single app page; anything else opens a publisher
        // search.
        if (moreGamesPackage.Contains("com."))
        {
            Application.OpenURL("market://details?id=" + moreGamesPackage);
        }
        else
        {
            Application.OpenURL("market://search?q=pub:" + moreGamesPackage);
        }
    }

    /// <summary>
    /// Nothing is shown once ads were bought. A page in both lists alternates: empty or "admob"
    /// shows an AdMob interstitial and switches to "others" only if it was shown, while "others"
    /// plays a non-rewarded video, switches back and starts the cooldown. Video-only pages also use
    /// the cooldown; AdMob-only pages ignore it.
    /// </summary>
    void ShowAds(int pageNumber)
    {
        if (isPurchasedNoads())
        {
            return;
        }
        if (admobPlacementsInfo.Contains(pageNumber.ToString()) && otherAdsPlacementsInfo.Contains(pageNumber.ToString()))
        {
            //Both common
            if (alternativeAdsString == string.Empty || alternativeAdsString.Equals("admob"))
            {
                if (AdmobHandler.Instance.ShowIntersitial())
                {
                    alternativeAdsString = "others";
                }
            }
            else
            {
                //Here we are on other ads, hence simple do routine ad mod one like admob
                if (canRequestAd)
                {
                    canRequestAd = false;
                    alternativeAdsString = "admob";
                    StartCoroutine(MakeRequestAdAvailable());
                    ShowRewardedVideo(RewardType.None);
                }
            }
        }
        else if (admobPlacementsInfo.Contains(pageNumber.ToString()))
        {
            //Admob Only
            AdmobHandler.Instance.ShowIntersitial();
        }
        else if (otherAdsPlacementsInfo.Contains(pageNumber.ToString()))
        {
            //Other only
            if (canRequestAd)
            {
                canRequestAd = false;
                StartCoroutine(MakeRequestAdAvailable());
                ShowRewardedVideo(RewardType.None);
            }
        }
    }
    /// <summary>
    /// Cooldown flag: false from the start of a video until adtoAdDelay seconds pass, blocking
    /// further videos and interstitial preloads.
    /// </summary>
    protected internal bool canRequestAd = true;
    public IEnumerator MakeRequestAdAvailable()
    {
        // After the delay the flag is restored and the next interstitial is preloaded for whatever
        // page is current then.
        yield return new WaitForSeconds(adtoAdDelay);
        canRequestAd = true;
        RequestAd();
    }

    private ReachedPage currentPage;

    private void RequestAd()
    {
        if (isPurchasedNoads())
        {
            return;
        }

        // Preloads only on the in-game page and only while AdMob is next in the rotation.
        if (currentPage == ReachedPage.InGame)
        {
            // Check whether admob is available, request it.
            if (string.IsNullOrEmpty(alternativeAdsString) || alternativeAdsString.Equals("admob"))
            {
                AdmobHandler.Instance.RequestInterstitial();
            }
        }
    }

    RewardType currentRewardType;

    private string alternativeAdsString = string.Empty;

    #endregion


    void OnApplicationPause(bool isPaused)
    {
        // On resume, a pending more-games install is credited, and the flag is cleared even when
        // no handler exists, so each install attempt is checked once.
        if (!isPaused)
        {
            if (MoreGamesPopupHandler.isInstallingMoreGames && MoreGamesPopupHandler.Instance != null)
            {
                HandleMoreGamesDownload();
            }
            MoreGamesPopupHandler.isInstallingMoreGames = false;
        }

    }
}
