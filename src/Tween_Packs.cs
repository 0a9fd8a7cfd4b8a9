/*
 * Drives the animated packs screen: Packs_In fades and scales its widgets into view, refreshes the
 * coin label and picks which special-offer button to show, while Packs_Out reverses the tweens and
 * hands control back to whichever page MenuManager recorded as previous. Other scripts reach the
 * instance through the static myScript. The special button rotates through three offers using a
 * counter kept in MyGamePrefs, advanced once per opening and skipped forward past offers that no
 * longer apply.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tween_Packs : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it stays null until an instance has awoken, and with several instances the
    /// last one to wake overwrites it.
    /// </summary>
    public static Tween_Packs myScript;
    public GameObject Ttl;
    public GameObject BG;
    public GameObject Alpha;
    public GameObject Btn_Back;
    public GameObject TopBar;
    public GameObject PacksPanal;
    public GameObject Coins;
    public GameObject ExtraBG;
    public GameObject txt_PacksNewTitle;
    public GameObject BGExtra_Header;
    public GameObject Btn_Special;
    public Text specialBtnText;
    public Text txt_packs_ToalCons_top;
    private void Awake()
    {
        myScript = this;
    }
    public void Packs_In()
    {
        // Runs before any tween so the offer counter advances once per opening; calling Packs_In
        // twice advances it twice.
        SpecialBtnVisibility();
        ExtraBG.SetActive(true);
        AlphaScript.AlphFade(BG.gameObject, 1f, 0.5f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Alpha.gameObject, 1f, 0.5f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        iTween.ScaleTo(txt_PacksNewTitle.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -475, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(PacksPanal.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
        // iTween calls all start together, and only the delay values stagger them: the coins pop
        // in 0.6 seconds later, long after the panel's 0.25 second scale has finished.
        iTween.ScaleTo(Coins.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(BGExtra_Header.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        AlphaScript.AlphFade(ExtraBG.gameObject, 1f, 0.5f, 0f, iTween.EaseType.linear, true);
        // A time of 0 makes the top bar snap to full size instead of animating.
        iTween.ScaleTo(TopBar.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0f, "delay", 0, "easetype", iTween.EaseType.linear));

        // Unity's object truth test skips the update when the label is unassigned or destroyed, so
        // this label is optional.
        if (txt_packs_ToalCons_top)
        {
            txt_packs_ToalCons_top.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
        }
    }
    public void Packs_Out()
    {
        ExtraBG.SetActive(false);
        AlphaScript.AlphFade(BG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Alpha.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
        iTween.ScaleTo(txt_PacksNewTitle.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(PacksPanal.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.15f, "delay", 0, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Coins.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(BGExtra_Header.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        AlphaScript.AlphFade(ExtraBG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
        iTween.ScaleTo(TopBar.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0f, "delay", 0, "easetype", iTween.EaseType.linear));

        // Returns to the previous page only when a MenuManager exists; pages not named in the
        // switch, or a missing MenuManager, leave no page tweening back in.
        if (MenuManager.myScript)
        {
            switch (MenuManager.myScript.previousPage)
            {
                case MenuManager.Pages.MenuPage:
                    Tween_Menu.myScript.Menu_In();
                    break;
                case MenuManager.Pages.Upgradepage:
                    Tween_Upgrade.myScript.Upgrade_In();
                    break;
                case MenuManager.Pages.ModeSelection:
                    Tween_Mode.myScript.GameMode_In();
                    break;
                case MenuManager.Pages.ThemeSelection:
                    Tween_Themes.myScript.Themes_In();
                    break;
                default:
                    break;
            }
        }
        // Runs on every exit, whichever page was restored.
        CloseSpecialBtn();
    }

    public void WatchVideoForPack()
    {
        // Does nothing when no AdsManager instance exists; otherwise requests a rewarded video
        // tagged RewardType.coins1000.
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.coins1000);
        }
    }

    /// <summary>
    /// Advances the shared offer counter and wraps it into 1 to 3: a stored 3 becomes 4 and then 1,
    /// and a stored 0 becomes 1.
    /// </summary>
    void PacksPageOpen()
    {
        MyGamePrefs.PacksSpecialBtnIndex++;

        if (MyGamePrefs.PacksSpecialBtnIndex >= 4)
        {
            MyGamePrefs.PacksSpecialBtnIndex = 1;
        }
    }

    /// <summary>
    /// Checks slots 1, 2, 3 with separate if statements, so a slot that no longer applies rewrites
    /// the counter and falls through to the next one within the same call. Example: counter 0
    /// becomes 1; if the missions value equals 20 the counter is set to 2; if the bikes string also
    /// matches the literal it becomes 3; if both still hold the button is hidden. The label ends
    /// with the text of the last slot reached, and the rewritten counter is where the next
    /// opening's increment starts.
    /// </summary>
    public void SpecialBtnVisibility()
    {
        PacksPageOpen();
        if (MyGamePrefs.PacksSpecialBtnIndex == 1)
        {
            specialBtnText.text = "Unlock All Missions";
            // Slot 1 applies while the stored missions value differs from 20.
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 20)
            {
                Btn_Special.SetActive(true);
            }
            else
            {
                MyGamePrefs.PacksSpecialBtnIndex = 2;
            }
        }
        if (MyGamePrefs.PacksSpecialBtnIndex == 2)
        {
            specialBtnText.text = "Unlock All Bikes";
            // Exact string comparison: any other length or character, including the empty default
            // for a missing key, counts as not all unlocked.
            bool allUnlocked = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes) == "111111111111111";

            if (allUnlocked == false)
            {
                Btn_Special.SetActive(true);
            }
            else
            {
                MyGamePrefs.PacksSpecialBtnIndex = 3;
            }
        }
        if (MyGamePrefs.PacksSpecialBtnIndex == 3)
        {
            specialBtnText.text = "Unlock All Bikes & Missions";
            bool allUnlocked = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes) == "111111111111111";

            // Slot 3 stays shown while either condition is unmet; the button is hidden only when
            // both are met.
            if ((allUnlocked == false) || (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 20))
            {
                Btn_Special.SetActive(true);
            }
            else
            {
                CloseSpecialBtn();
            }
        }
    }

    /// <summary>
    /// Also called from Packs_Out so the button is not left active after leaving the screen.
    /// </summary>
    public void CloseSpecialBtn()
    {
        Btn_Special.SetActive(false);
    }
}
