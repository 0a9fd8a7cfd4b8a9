/*
 * Fills store labels with per-product strings saved in PlayerPrefs under each product id, and
 * shows "Buy" when nothing is saved.
 */
using UnityEngine;
using UnityEngine.UI;
public class GetIdPriceTxt : MonoBehaviour
{
    public Text[] txt_CostofIds;
    public Text UnlockAllMissionText;
    public Text UnlockAllMissionsAndBikesText;
    void Start()
    {
        if (AdsManager.Instance != null)
        {
            // Text i reads productIds[i], so productIds needs at least as many entries as
            // txt_CostofIds.
            for (int i = 0; i < txt_CostofIds.Length; i++)
            {
                txt_CostofIds[i].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id, "Buy");
            }
        }

        CheckPrices();
    }
    /// <summary>
    /// Uses fixed indices 9 and 8, so productIds needs at least ten entries; an unassigned label is
    /// skipped.
    /// </summary>
    public void CheckPrices()
    {
        if (AdsManager.Instance)
        {
            if (UnlockAllMissionsAndBikesText)
                UnlockAllMissionsAndBikesText.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[9].id, "Buy");

            if (UnlockAllMissionText)
                UnlockAllMissionText.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[8].id, "Buy");
        }

    }
}
