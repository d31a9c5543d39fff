/*
 * Spoiler picker in the tuning menu. On enable it shows the equipped car's equipped spoiler and
 * moves the camera, arrows cycle through spoilers, and the buy button either buys a spoiler for
 * 1000 points or equips one already owned. On disable the car goes back to its equipped spoiler,
 * so previews are not kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpoilersPanelScript : MonoBehaviour
{
	public Button BuyButton;

	public Text ScoreText;
	public Text ItemCostText;

	public GameObject LockImage;
    public GameObject NewIndicator;

	private int _currentIndex;
	private SpoilerScript _carSpoiler;
	private int _carIndex;

	private int _spoilerCost = 1000;

	private void OnEnable()
	{
		_carSpoiler = ShopMenu.Instance.GetCarSpoiler();
		_carIndex = PlayerProfiler.GetEquipedItem(0);
        _currentIndex = PlayerProfiler.GetEquipedSpoiler(_carIndex);
		// An unset or out-of-range equipped index, such as -1, starts the preview at the first
		// spoiler.
		if(_currentIndex < 0 || _currentIndex >= _carSpoiler.SpoilersCount)
		{
			_currentIndex = 0;
		}

		_carSpoiler.ShowSpoiler(_currentIndex);

		CheckAvailable();
		CameraScript.Instance.ToSpoilerPosition(true);
	}

	private void OnDisable()
	{
		_carSpoiler.ShowSpoiler(PlayerProfiler.GetEquipedSpoiler(_carIndex));
		CameraScript.Instance.ToSpoilerPosition(false);
	}

    private void CheckNew()
    {
        // The new marker appears only once. The first check on the new spoiler clears the id, so
        // revisiting that spoiler hides the marker.
        if(_currentIndex == PlayerProfiler.NewSpoilerId)
        {
            PlayerProfiler.NewSpoilerId = -1;
            NewIndicator.SetActive(true);
        }
        else
        {
            NewIndicator.SetActive(false);
        }
    }

	public void NextSpoiler(int direction)
	{
		_currentIndex += direction;

		// Wraps both ways; with 5 spoilers, stepping -1 from 0 gives 4, and stepping +1 from 4
		// gives 0.
		if(_currentIndex < 0)
		{
			_currentIndex = _carSpoiler.SpoilersCount - 1;
		}
		else if(_currentIndex >= _carSpoiler.SpoilersCount)
		{
			_currentIndex = 0;
		}

		_carSpoiler.ShowSpoiler(_currentIndex);

		CheckAvailable();
	}

	public void CheckAvailable()
	{
		bool isOwned = PlayerProfiler.IsSpoilerOwned(_carIndex, _currentIndex);

		if(isOwned)
		{
			bool isEquiped = PlayerProfiler.GetEquipedSpoiler(_carIndex) == _currentIndex;
			ItemCostText.color = Color.black;
			ItemCostText.text = isEquiped ? string.Empty
				: LocalizationManager.GetText(LocalizationManager.TextItems.Take);
			BuyButton.interactable = !isEquiped;

			LockImage.SetActive(false);
		}
		else
		{
			ItemCostText.text = _spoilerCost.ToString();
			BuyButton.interactable = true;
			// The price turns red and the lock image shows when the score is below the cost. The
			// button stays usable so that a click can offer the rewarded video.
			ItemCostText.color = (_spoilerCost <= PlayerProfiler.Score) ? Color.black : Color.red;

			LockImage.SetActive(_spoilerCost > PlayerProfiler.Score);
		}

		ScoreText.text = PlayerProfiler.Score.ToString();

        CheckNew();
    }

	public void BuyClick()
	{
		bool isOwned = PlayerProfiler.IsSpoilerOwned(_carIndex, _currentIndex);

		if(!isOwned)
		{
            if (PlayerProfiler.Score < _spoilerCost)
            {
                ShopMenu.Instance.NotEnoughPoints();
                CheckAvailable();
                return;
            }

            PlayerProfiler.Score -= _spoilerCost;
            PlayerProfiler.SetSpoilerOwned(_carIndex, _currentIndex);

            if(AnalyticManager.Instance)
            {
                AnalyticManager.Instance.ScoreSpent(_spoilerCost);
            }
		}

		// Reached both after a purchase and for an already owned spoiler, so buying also equips.
		PlayerProfiler.SetEquipedSpoiler(_carIndex, _currentIndex);

		CheckAvailable();
	}

}
