/*
 * Accepting adds 1000 score, opens an external page and sets IsVkSubscribed. Closing by button or
 * Escape shows PanelToActivate and hides this panel.
 */
using UnityEngine;

public class VkPanelScript : MonoBehaviour {

	public GameObject PanelToActivate;

	public void OnCloseClick()
	{
		PanelToActivate.SetActive(true);
		gameObject.SetActive(false); 
	}

	public void OnVkClick()
	{
		PlayerProfiler.Score += 1000;
		Application.OpenURL("http://social.example/group");
		PlayerProfiler.IsVkSubscribed = true;
		OnCloseClick();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			OnCloseClick();
	}
}
