/*
 * Animates a second packs screen with five pack cards: Packs_In refreshes the coin total and
 * scales, moves and fades its widgets in with staggered delays, and Packs_Out collapses them back
 * to zero scale and slides the top bar and back button to local x -1500. Unlike Tween_Packs,
 * leaving does not restore a previous page and there is no special-offer button. Other scripts
 * reach the instance through the static myScript.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tween_Packs1 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; holds the last instance to wake.
    /// </summary>
    public static Tween_Packs1 myScript;
    public GameObject Ttl;
    public GameObject BG;
    public GameObject Btn_Back;
    public GameObject TopBar;
    public GameObject Icon;
    public GameObject Pack1;
    public GameObject Pack2;
    public GameObject Pack3;
    public GameObject Pack4;
    public GameObject Pack5;
    public GameObject Coins;
    public GameObject ExtraBG;
    public Text txt_TotalCoin_PacksUpgrade;

    private void Awake()
    {
        myScript = this;
    }
    public void Packs_In()
    {
        // No null check here, unlike Tween_Packs, so the label must be assigned or Packs_In throws
        // before any tween starts.
        txt_TotalCoin_PacksUpgrade.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();

        // 1f * 0.975f evaluates to 0.975, passed where every other fade in this method passes 1.
        AlphaScript.AlphFade(BG.gameObject, 1f * 0.975f, 0.5f, 0f, iTween.EaseType.linear, true);
        iTween.ScaleTo(BG.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        AlphaScript.AlphFade(Ttl.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(TopBar.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        // Brings the bar back to local x 0 from the -1500 that Packs_Out moves it to.
        iTween.MoveTo(TopBar.gameObject, iTween.Hash("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Icon.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.75, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -475, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        // Cards grow to 0.8 rather than 1, each starting 0.1 seconds after the previous: Pack1 at
        // 0.1 s through Pack5 at 0.5 s, so with a 1 second tween the last card settles at 1.5 s.
        iTween.ScaleTo(Pack1.gameObject, iTween.Hash("x", .8, "y", .8, "time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Pack2.gameObject, iTween.Hash("x", .8, "y", .8, "time", 1, "delay", 0.2, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Pack3.gameObject, iTween.Hash("x", .8, "y", .8, "time", 1, "delay", 0.3, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Pack4.gameObject, iTween.Hash("x", .8, "y", .8, "time", 1, "delay", 0.4, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Pack5.gameObject, iTween.Hash("x", .8, "y", .8, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
        // Coins and ExtraBG share a 0.6 second delay, starting just after the last card begins.
        iTween.ScaleTo(Coins.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(ExtraBG.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
        // ExtraBG is never deactivated in this class; Packs_Out hides it only through zero scale
        // and zero alpha.
        AlphaScript.AlphFade(ExtraBG.gameObject, 1f, 0.75f, 0f, iTween.EaseType.linear, true);
    }
    public void Packs_Out()
    {
        AlphaScript.AlphFade(TopBar.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
        // Half the entry duration, and Packs_Out uses no delays, so every widget leaves at once.
        iTween.MoveTo(TopBar.gameObject, iTween.Hash("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        AlphaScript.AlphFade(BG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
        iTween.ScaleTo(BG.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        AlphaScript.AlphFade(Ttl.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Icon.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        // The back button keeps a 1 second move, so it is still sliding after the other widgets
        // have shrunk away.
        iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Pack1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Pack2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Pack3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Pack4.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Pack5.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Coins.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(ExtraBG.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        AlphaScript.AlphFade(ExtraBG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
    }


}
