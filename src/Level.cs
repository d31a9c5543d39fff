using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
	public int levelID;
	public bool unlocked;

	public GameObject LockObject;

	public bool useStars;

	private Button _levelButton;

	public GameObject BuyButton;

	private void Start()
	{
		_levelButton = GetComponent<Button>();

		_levelButton.onClick.AddListener(OnClick);

		GetLevelInfo();		// gets lock status for each level
	}

	public void GetLevelInfo()
	{
		if (levelID > 1)			// if level 2 or more
			unlocked = LevelsInfo.GetStatus(levelID);	// gets lock status
		else unlocked = true;		// or if level 1

		LockObject.SetActive(!unlocked);	// changes the lock icon
		BuyButton.SetActive(!unlocked);
	}

	private void OnClick()
	{
		if (unlocked)
		{		// if status is unlocked
			MainMenu.Instance.LoadLevel(levelID);
		}
	}
}
