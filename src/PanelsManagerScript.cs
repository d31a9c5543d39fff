/*
 * Picks the first menu panel. The VK panel shows once, only on Russian-language devices with
 * internet and no earlier showing or subscription; in every other case the levels panel opens.
 */
using UnityEngine;

public class PanelsManagerScript : MonoBehaviour
{
	public GameObject LevelsPanel;
	public GameObject ControlsPanel;
	public GameObject VkPanel;

	private void Start()
	{
		if(PlayerProfiler.IsVkShowed || PlayerProfiler.IsVkSubscribed
			|| Application.internetReachability == NetworkReachability.NotReachable
			|| Application.systemLanguage != SystemLanguage.Russian)
		{
			LevelsPanel.SetActive(true);
			return;
		}

		// Set before showing, so the panel never appears a second time.
		PlayerProfiler.IsVkShowed = true;
		VkPanel.SetActive(true);
		LevelsPanel.SetActive(false);
	}

	public void CloseControlsPanel()
	{
		ControlsManager.IsControlsSet = true;
		ControlsPanel.SetActive(false);
		LevelsPanel.SetActive(true);
	}
}
