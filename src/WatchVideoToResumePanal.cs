/*
 * Shows a revive offer with a countdown fill: the player watches a rewarded video to continue, or
 * lets the countdown run out. Open freezes gameplay, resets the fill and starts the countdown.
 * FixedUpdate advances the countdown only while both the shared MyGamePrefs.IsReviveStartTimer
 * flag and the local startTimer are set. A full fill closes the panel and ends the level, while
 * WatchSuccess restores controls and schedules traffic to restart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class WatchVideoToResumePanal : MonoBehaviour
{

    /// <summary>
    /// Readable by other code; true from Open until Close.
    /// </summary>
    [HideInInspector]
    public bool Opened;

    /// <summary>
    /// Blocks repeat Open calls until Close clears it.
    /// </summary>
    private bool OpenOneTime;
    private Canvas _canvas;

    private void Start()
    {
        // The Canvas is hidden at start, and Open and Close only toggle its enabled state.
        _canvas = GetComponent<Canvas>();
        _canvas.enabled = false;
    }

    public void Open()
    {
        if (!OpenOneTime)
        {
            _canvas.enabled = true;
            OpenOneTime = true;
            Opened = true;

            GameManager.myScript._BikeControlsUI.SetActive(false);
            GameManager.myScript.HoldTimer = true;  // To fix after revival time in endless problem
            GameManager.myScript.HoldFuel = true;
            GameManager.myScript.HoldPoliceChase = true;
            // To fix car call while resuming 
            HR_GamePlayHandler.Instance.gameStarted = false;

            // Realignment of traffic vehicles
            if (HR_TrafficPooling.instance)
            {
                HR_TrafficPooling.instance.ReAlignTraffic();
            }

            // Resetting fill and step makes each reopen restart the countdown from 5.
            fillImage.fillAmount = 0;
            fillStep = 0;
            MyGamePrefs.IsReviveStartTimer = true;
            startTimer = true;


        }
    }

    public Image fillImage;
    bool startTimer;
    public Text countDownText;
    private float fillStep;
    float tempAmount;

    void FixedUpdate()
    {
        if (MyGamePrefs.IsReviveStartTimer)
        {
            if (startTimer)
            {
                // From fillStep 0, fill after n steps is 0.0001·n(n+1)/2 and reaches 1 at n = 141,
                // about 2.8 s at a 0.02 s fixed step.
                if (fillStep < 1)
                {
                    fillStep += 0.0001f;
                    fillImage.fillAmount += fillStep;

                    tempAmount = fillImage.fillAmount;
                    // Example: after 55 steps the fill is 0.0001·55·56/2 = 0.154, so the label
                    // drops from 5 to 4.
                    if (tempAmount <= 0.15f)
                    {
                        countDownText.text = "" + 5;
                    }
                    else if (tempAmount > 0.15f && tempAmount <= 0.3f)
                    {
                        countDownText.text = "" + 4;
                    }
                    else if (tempAmount > 0.3f && tempAmount <= 0.4f)
                    {
                        countDownText.text = "" + 3;
                    }
                    else if (tempAmount > 0.4f && tempAmount <= 0.6f)
                    {
                        countDownText.text = "" + 2;
                    }
                    else if (tempAmount > 0.6f && tempAmount <= 0.8f)
                    {
                        countDownText.text = "" + 1;
                    }
                    else if (tempAmount > 0.8f && tempAmount <= 1.0f)
                    {
                        countDownText.text = "" + 0;
                    }

                    // Unity clamps fillAmount to 1, so this check is met exactly; Close clears the
                    // timer flags so counting stops before the level ends.
                    if (fillImage.fillAmount >= 1)
                    {
                        Close();
                        CheckAndClose();
                    }
                }
            }
        }          
    }
    /// <summary>
    /// Running out of time fails the level in career mode; every other mode treats it as level
    /// complete.
    /// </summary>
    public void CheckAndClose()
    {
        if (GameManager.myScript.GameMode == GameManager.GameModes.CareerMode)
            GameManager.myScript.LevelFail_In();
        else
            GameManager.myScript.LevelComplete_In();
    }

    public void Close()
    {
        MyGamePrefs.IsReviveStartTimer = false;
        startTimer = false;
        OpenOneTime = false;
        Opened = false;
        _canvas.enabled = false;
    }

    /// <summary>
    /// With no internet the shared flag stays set, so the countdown keeps running while the ad is
    /// requested.
    /// </summary>
    public void Watch()
    {
        // Ignoring when there is no Internet
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            MyGamePrefs.IsReviveStartTimer = false;
        }
        
        AdsManager.Instance.ShowRewardedVideo(RewardType.WatchToResume);
    }
    /// <summary>
    /// Undoes the gameplay holds that Open set and closes the panel; traffic stays off until
    /// ActivateTraffic runs.
    /// </summary>
    public void WatchSuccess()
    {
        // To fix while resume again
        GameManager.myScript.NeedResetBike = true;
        GameManager.myScript.HoldTimer = false;  // To fix after revival time in endless problem
        GameManager.myScript.HoldFuel = false;
        GameManager.myScript.HoldPoliceChase = false;
        GameManager.myScript._BikeControlsUI.SetActive(true);
                            
        // Integer Random.Range excludes its max, so traffic restarts after 7, 8 or 9 seconds.
        Invoke("ActivateTraffic", Random.Range(7, 10));
        Close();
    }

    void ActivateTraffic()
    {
        HR_GamePlayHandler.Instance.gameStarted = true;
    }    
}
