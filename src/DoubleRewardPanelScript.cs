/*
 * Rewarded-ad panel variant offering to double race points: it stores the request like its base,
 * shows a localized title and text, and displays the normal and doubled amounts.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleRewardPanelScript : RewardedAdPanelScript
{
    public Text PointsText;
    public Text DoublePointsText;

    public override void ShowPanel(RewardPanelTypes type, IShowVideo requester, int rewardPoints = 0)
    {
        _requester = requester;
        _rewardType = type;
        _rewardPoints = rewardPoints;

        PanelTitle.text = LocalizationManager.GetText(LocalizationManager.TextItems.DoublePoints);
        PanelText.text = LocalizationManager.GetText(LocalizationManager.TextItems.DoublePointsText);

        PointsText.text = "+" + _rewardPoints;
        // For 150 points the labels read "+150" and "+300".
        DoublePointsText.text = "+" + _rewardPoints*2;

        gameObject.SetActive(true);

        if (AnalyticManager.Instance)
        {
            // Reported only when the analytics singleton exists.
            AnalyticManager.Instance.RewardPanelShown(_rewardType);
        }
    }
}
