/*
 * Panel offering a rewarded video for a given reward type. ShowPanel fills in the localized title
 * and text and remembers the requester, and OnAdClick asks AdsManager to play the video.
 * OnVideoFinished grants the reward that matches the stored type and then closes the panel.
 * Closing always notifies the requester, which lets the shop menu refresh its current panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardedAdPanelScript : MonoBehaviour
{
    protected RewardPanelTypes _rewardType;

	protected IShowVideo _requester;
	protected int _rewardPoints;

	public Text PanelTitle;
	public Text PanelText;
	public GameObject NoInternetPanel;

	public virtual void ShowPanel(RewardPanelTypes type, IShowVideo requester, int rewardPoints = 0)
    {
		_requester = requester;
        _rewardType = type;
		_rewardPoints = rewardPoints;

        // A type with no case keeps the previous texts; the panel is still activated and reported
        // to analytics in every case.
        switch(_rewardType)
        {
            case RewardPanelTypes.NotEnough:
				PanelTitle.text = LocalizationManager.GetText(LocalizationManager.TextItems.NotEnoughPoints);
				PanelText.text = LocalizationManager.GetText(LocalizationManager.TextItems.NotEnoughtPointsText);
                break;

            case RewardPanelTypes.AddPoints:
				PanelTitle.text = LocalizationManager.GetText(LocalizationManager.TextItems.AdditionalPoints);
				PanelText.text = LocalizationManager.GetText(LocalizationManager.TextItems.AdditionalPointsText);
                break;

            case RewardPanelTypes.FinishDoublePoints:
				PanelTitle.text = LocalizationManager.GetText(LocalizationManager.TextItems.DoublePoints);
				PanelText.text = LocalizationManager.GetText(LocalizationManager.TextItems.DoublePointsText);
                break;

			case RewardPanelTypes.AddKey:
				PanelTitle.text = LocalizationManager.GetText(LocalizationManager.TextItems.AddKey);
				PanelText.text = LocalizationManager.GetText(LocalizationManager.TextItems.AddKeyText);
				break;

			case RewardPanelTypes.NotEnoughtKeys:
				PanelTitle.text = LocalizationManager.GetText(LocalizationManager.TextItems.NotEnoghtKeys);
				PanelText.text = LocalizationManager.GetText(LocalizationManager.TextItems.NotEnoughtKeysText);
				break;
        }

		gameObject.SetActive(true);

		AnalyticManager.Instance.RewardPanelShown(_rewardType);
	}

    public void OnAdClick()
    {
        // Without a connection a notice shows for two seconds, and neither the ad nor the
        // analytics request happens.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            NoInternetPanel.SetActive(true);
            Invoke("HideNoInternetPanel", 2.0f);
            return;
        }

        // If there is no AdsManager, no video plays, but the request is still reported to
        // analytics.
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowRewardedVideo(this);
        }

		AnalyticManager.Instance.RewardTypeRequested(_rewardType);
    }

	private void HideNoInternetPanel()
	{
		NoInternetPanel.SetActive(false);
	}

    /// <summary>
    /// Called back when the video completes. Both point types add AdsManager.RewardPoints to the
    /// score, both key types add one key, and the double-points type hands off to GameMenu when one
    /// exists.
    /// </summary>
    public void OnVideoFinished()
    {
        switch(_rewardType)
        {
            case RewardPanelTypes.NotEnough:
                PlayerProfiler.Score += AdsManager.RewardPoints;
                break;

            case RewardPanelTypes.AddPoints:
                PlayerProfiler.Score += AdsManager.RewardPoints;
                break;

            case RewardPanelTypes.FinishDoublePoints:
                if(GameMenu.Instance)
                {
                    GameMenu.Instance.IncreaseScoreByAd();
                }
                break;

				case RewardPanelTypes.NotEnoughtKeys:
				PlayerProfiler.KeysCount ++;
				break;

				case RewardPanelTypes.AddKey:
				PlayerProfiler.KeysCount ++;
				break;
        }

        ClosePanel();
    }

    /// <summary>
    /// Notifies the requester before deactivating; _requester is set only by ShowPanel, so
    /// ShowPanel must run first.
    /// </summary>
    public void ClosePanel()
    {
        _requester.OnRewardedPanelClosed();
        gameObject.SetActive(false);
    }
}
