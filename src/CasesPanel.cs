/*
 * Case-opening menu panel that shows case and key counts from PlayerProfiler and decides what the
 * open button does. It opens a case only when the player has both a case and a key. With no cases
 * it shows a "no cases" panel, and with no keys it offers a rewarded video panel. It also shows
 * and hides the won-item view, which fires the "Open" and "Close" animator triggers.
 */
using UnityEngine;
using UnityEngine.UI;

public class CasesPanel : MonoBehaviour,IShowVideo
{
	public Text OpenButtonText;
	public Text KeysCountText;
    public Button OpenButton;
    public GameObject WinPanel;
    public Image WinItemImage;
    public Text WinItemText;
    public GameObject NoCasesPanel;
    public Animator CaseAnim;

    void OnEnable()
    {
        Reset();
    }

    public void Reset()
    {
        OpenButtonText.text = string.Format("{0} ({1})", LocalizationManager.GetText(LocalizationManager.TextItems.Open),
            PlayerProfiler.CaseCount);
	    KeysCountText.text = PlayerProfiler.KeysCount.ToString();
    }

	/// <summary>
	/// Cases are checked before keys, so a player with neither sees the no-cases panel, not the
	/// video offer.
	/// </summary>
	public void OnOpen()
	{
		if (PlayerProfiler.CaseCount <= 0)
		{
			ShowNoCasesPanel(true);
			return;
		}

		if (PlayerProfiler.KeysCount > 0)
			MenuManager.Instance.OpenCase();
		else
			ShowNotEnoughtPanel();
	}

    public void ShowNoCasesPanel(bool show)
    {
        NoCasesPanel.SetActive(show);
    }

    private void ShowNotEnoughtPanel()
    {
		MenuManager.Instance.VideoAdPanel.ShowPanel(RewardPanelTypes.NotEnoughtKeys,this);
    }

    public void ShowAdditionalKeysPanel()
    {
		MenuManager.Instance.VideoAdPanel.ShowPanel(RewardPanelTypes.AddKey,this);

    }

    /// <summary>
    /// The plain overload hides the caption text, and the text overload turns it back on after
    /// calling this one.
    /// </summary>
    public void ShowWinItem(Sprite itemImage)
    {
        CaseAnim.SetTrigger("Open");
        WinPanel.SetActive(true);
        WinItemImage.sprite = itemImage;
        WinItemText.gameObject.SetActive(false);
    }

    public void ShowWinItem(Sprite itemImage, string itemText)
    {
        ShowWinItem(itemImage);
        WinItemText.gameObject.SetActive(true);
        WinItemText.text = itemText;
    }

    public void DisableWinPanel()
    {
        WinPanel.SetActive(false);
        CaseAnim.SetTrigger("Close");
    }

    /// <summary>
    /// Refreshes the counts after the rewarded panel closes, since a reward may have changed keys
    /// or cases.
    /// </summary>
    public void OnRewardedPanelClosed()
    {
        Reset();
    }
}
