/*
 * Runs the swap between menu and social panel with iTween scale tweens and keeps a static coin
 * label. Awake must run first, because Panel_IN writes the coin total through the static Text that
 * Awake assigns. Panel_IN grows the social content, shrinks nine menu items and snaps both bars to
 * zero. Panel_out reverses this for the same nine items and bars.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps the main menu for the social panel and back with iTween scaling; myScript exposes the
/// instance.
/// </summary>
public class Tween_Social : MonoBehaviour {


   public static Tween_Social myScript;

   public  GameObject Content_Social;
   public  GameObject Title_Game;
   public  GameObject Store_moreGames_Stttings;
   public  GameObject Btn_Ride;
   public  GameObject Btn_DailyMissinos;
   public  GameObject Panel_cons;
   public  GameObject Btn_lb;
   public  GameObject Btn_signin;
   public  GameObject Btn_Ach;
   public  GameObject Btn_FreeCons;
    public GameObject bar_top;

    public GameObject bat_botum;

   public  Text Txt_TotlCoinsSocial;
   /// <summary>
   /// Static copy of Txt_TotlCoinsSocial, set in Awake; with several instances, the last one
   /// awakened wins.
   /// </summary>
   public static Text txt_TotalCoin_Social_Static;


    private void Awake()
    {
         myScript = this;
         txt_TotalCoin_Social_Static = Txt_TotlCoinsSocial;
   }


   /// <summary>
   /// Every tween here lasts 1 s with no delay, and only x and y are tweened, so z scale keeps its
   /// current value.
   /// </summary>
   public  void Panel_IN()
    {


      // easeOutBack overshoots past 1 for a moment before it settles, while the menu items bounce
      // down to 0.
      iTween.ScaleTo(Content_Social.gameObject, iTween.Hash("x", 1, "y", 1,
                                          "time", 1f,
                                           "delay", 0,
                                      "easetype", iTween.EaseType.easeOutBack));

 
      iTween.ScaleTo(Title_Game.gameObject, iTween.Hash("x", 0, "y", 0,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce)); 


      iTween.ScaleTo(Store_moreGames_Stttings.gameObject, iTween.Hash("x", 0, "y", 0,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce));


      iTween.ScaleTo(Btn_Ride.gameObject, iTween.Hash("x", 0, "y", 0,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce));


      iTween.ScaleTo(Btn_DailyMissinos.gameObject, iTween.Hash("x", 0, "y", 0,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce));


      iTween.ScaleTo(Panel_cons.gameObject, iTween.Hash("x", 0, "y", 0,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce));


      iTween.ScaleTo(Btn_lb.gameObject, iTween.Hash("x", 0, "y", 0,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce));


      iTween.ScaleTo(Btn_signin.gameObject, iTween.Hash("x", 0, "y", 0,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce));


      iTween.ScaleTo(Btn_Ach.gameObject, iTween.Hash("x", 0, "y", 0,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce)); 


      iTween.ScaleTo(Btn_FreeCons.gameObject, iTween.Hash("x", 0, "y", 0,
                                        "time", 1f,
                                       "delay", 0,
                                  "easetype", iTween.EaseType.easeOutBounce));

            // Bars are set at once rather than tweened, so they vanish while the other items are
            // still shrinking.
            bar_top.transform.localScale = Vector3.zero;
            bat_botum.transform.localScale = Vector3.zero;
       
        // GetInt returns 0 when Total_Coins has never been saved, so the label then shows 0.
        txt_TotalCoin_Social_Static.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
   }

   /// <summary>
   /// Content shrinks in 0.5 s, half the 1 s regrow of every item that Panel_IN shrank.
   /// </summary>
   public  void Panel_out()
   {

      // easeInBack first moves slightly away from 0 before it shrinks the content.
      iTween.ScaleTo(Content_Social.gameObject, iTween.Hash("x", 0, "y", 0,
                                          "time", 0.5f,
                                           "delay", 0,
                                      "easetype", iTween.EaseType.easeInBack));


      iTween.ScaleTo(Title_Game.gameObject, iTween.Hash("x", 1, "y", 1,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce));

      iTween.ScaleTo(Btn_FreeCons.gameObject, iTween.Hash("x", 1, "y", 1,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce));

      // Uses the same ScaleTo settings as the two calls above for the other seven items that
      // Panel_IN shrank.
      foreach (GameObject item in new GameObject[] { Store_moreGames_Stttings, Btn_Ride, Btn_DailyMissinos, Panel_cons, Btn_lb, Btn_signin, Btn_Ach })
      {
         iTween.ScaleTo(item, iTween.Hash("x", 1, "y", 1,
                                       "time", 1f,
                                      "delay", 0,
                                 "easetype", iTween.EaseType.easeOutBounce));
      }

            // Bars return to full size at once, before the bouncing items finish.
            bar_top.transform.localScale = Vector3.one;
            bat_botum.transform.localScale = Vector3.one;
        
      
   }

  



}
