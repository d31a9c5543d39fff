/*
 * Runs the car shop carousel. Its index starts at the equipped car and wraps across six entries,
 * whose prices come from _carCosts. CheckAvailable refreshes the play, buy and lock controls and
 * the score display from PlayerProfiler. BuyClick either buys an unowned car the player can
 * afford, deducting its cost, or equips a car already owned. Index 5 cannot be bought here and
 * opens the case notice panel instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManagerScript : MonoBehaviour
{
	public Text ScoreText;
	public Text ItemCostText;
	public GameObject LockImage;
	public Button BuyButton;
	public Button PlayButton;
	public GameObject CaseNoticePanel;

	private ItemType _currentType;
	private readonly int[] _carCosts = { 500, 1000, 2500, 4000, 5000, 0 };
	private int _currentIndex;
	private int _cost;

	private void Awake()
	{
		_currentType = ItemType.Cars;
		_currentIndex = PlayerProfiler.GetEquipedItem((int)_currentType);
	}

	private void OnEnable()
	{
		Init();
	}

	public void Init()
	{
		_currentIndex = PlayerProfiler.GetEquipedItem((int)ItemType.Cars);
		// The stored equipped index must lie between 0 and 5, or the price lookup throws.
		_cost = _carCosts[_currentIndex];
		ShopMenu.Instance.SetCar(_currentIndex);
		CheckAvailable();
	}

	public void Init(int itemIndex)
	{
		_currentIndex = itemIndex;
		_cost = _carCosts[itemIndex];
		ShopMenu.Instance.SetCar(_currentIndex);
		CheckAvailable();
	}

	private void CheckAvailable()
	{
		// проверка куплен ли предмет
		var isBought = PlayerProfiler.GetItem((int)_currentType, _currentIndex);
		if (isBought)
		{
			PlayButton.interactable = true;
			LockImage.SetActive(false);
			var isEquipped = PlayerProfiler.GetEquipedItem((int)_currentType) == _currentIndex;
			ItemCostText.color = Color.black;
			ItemCostText.text = isEquipped ? string.Empty : LocalizationManager.GetText(LocalizationManager.TextItems.Take);
			BuyButton.interactable = !isEquipped;
		}
		else
		{
			PlayButton.interactable = false;
			// The lock shows only when the car is unaffordable. For example, with 800 points a
			// 1000-point car is locked and priced in red, while a 500-point car is not.
			LockImage.SetActive(_cost > PlayerProfiler.Score);
			ItemCostText.text = _currentIndex == 5 ? "-" : _cost.ToString();
			BuyButton.interactable = true;
			ItemCostText.color = _cost <= PlayerProfiler.Score ? Color.black : Color.red;
		}
		ScoreText.text = PlayerProfiler.Score.ToString();
	}

	public void ScrollItems(int direction)
	{
		_currentIndex += direction;
		// Example: scrolling by -1 from index 0 wraps to 5, and +1 from 5 wraps back to 0.
		if (_currentIndex < 0)
			_currentIndex = _carCosts.Length - 1;
		else if (_currentIndex >= _carCosts.Length)
		    _currentIndex = 0;
		
		Init(_currentIndex);
	}

	public void BuyClick()
	{
		var isBought = PlayerProfiler.GetItem((int)_currentType, _currentIndex);
		if (!isBought)
		{
			if (_currentIndex == 5)
			{
				ShowCaseNoticePanel(true);
				return;
			}
			if (PlayerProfiler.Score < _cost)
			{
				ShopMenu.Instance.NotEnoughPoints();
				CheckAvailable();
				return;
			}

			PlayerProfiler.Score -= _cost;
			PlayerProfiler.SetItem((int)_currentType, _currentIndex);
			if (_currentType == ItemType.Cars)
				PlayerProfiler.IsCarEquiped = true;
			if (AnalyticManager.Instance)
			{
				AnalyticManager.Instance.ScoreSpent(_cost);
			}
		}
		// Reached both after a fresh purchase and for a car already owned, so buying a car also
		// equips it.
		PlayerProfiler.SetEquipedItem((int)_currentType, _currentIndex);
		CheckAvailable();
		SoundManager.Instance.PlaySound(SoundManager.SoundName.CarBought);
	}

	public void ShowCaseNoticePanel(bool show)
	{
		CaseNoticePanel.SetActive(show);
	}
}
