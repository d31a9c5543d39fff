/*
 * Shop tab for nitro upgrades bought in order. PlayerProfiler.BoostIndex counts how far the player
 * has unlocked. Each slot click selects that slot and refreshes its price, with red text when the
 * score is too low. BuyClick spends score on an unowned slot and moves BoostIndex past it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NitroPanelScript : MonoBehaviour
{
    [SerializeField]
    private NitroItemScript[] _nitroItems;

	public Button BuyButton;
	public Text ScoreText;
	public Text ItemCostText;

    private int _currentIndex;
    private ItemType _currentType = ItemType.Nitro;

    private int[] _nitroCosts = new int[]
    {
        1000,3000,5000
    };

    private void Awake()
    {
        foreach(var nitroItem in _nitroItems)
            nitroItem.SetNitroPanel(this);
    }

    /// <summary>
    /// BoostIndex is clamped to the last slot. With 3 slots and BoostIndex 5, slot 2 is selected
    /// and slots 0 and 1 get their owned tint first.
    /// </summary>
    private void OnEnable()
    {
        int index = Mathf.Min(PlayerProfiler.BoostIndex, _nitroItems.Length - 1);

        for(int i=0; i<index; i++)
            _nitroItems[i].SetOwned(PlayerProfiler.GetItem((int)_currentType, i));

        _nitroItems[index].OnClick();
    }

    public void OnNitroItemClicked(NitroItemScript item)
    {
        foreach (var nitroItem in _nitroItems)
        {
            nitroItem.Enable(nitroItem == item);
        }
        _currentIndex = item.ItemIndex;
        CheckAvailable();
    }

	/// <summary>
	/// An owned slot shows no price and a disabled button. An unowned one shows its cost from
	/// _nitroCosts by slot index.
	/// </summary>
	public void CheckAvailable()
	{
		bool isAvailable = PlayerProfiler.GetItem((int)_currentType, _currentIndex);

		if (isAvailable)
		{
			ItemCostText.text = string.Empty;
			BuyButton.interactable = false;
            _nitroItems[_currentIndex].SetOwned(true);
        }
		else
		{
			ItemCostText.text = _nitroCosts[_currentIndex].ToString();
			BuyButton.interactable = true;
			ItemCostText.color = _nitroCosts[_currentIndex] <= PlayerProfiler.Score ? Color.black : Color.red;
		}

		ScoreText.text = PlayerProfiler.Score.ToString();
	}

	public void BuyClick()
	{
		bool isAvailable = PlayerProfiler.GetItem((int)_currentType, _currentIndex);

		if (!isAvailable)
		{
			if (PlayerProfiler.Score < _nitroCosts[_currentIndex])
			{
				ShopMenu.Instance.NotEnoughPoints();
				CheckAvailable();
				return;
			}

			PlayerProfiler.Score -= _nitroCosts[_currentIndex];
			PlayerProfiler.SetItem((int)_currentType, _currentIndex);

			if (_currentType == ItemType.Cars)
				PlayerProfiler.IsCarEquiped = true;

            if (AnalyticManager.Instance)
                AnalyticManager.Instance.ScoreSpent(_nitroCosts[_currentIndex]);
        }

	    // Runs for owned slots too, and Max keeps BoostIndex from going back when an earlier slot
	    // is bought.
	    PlayerProfiler.BoostIndex = Mathf.Max(PlayerProfiler.BoostIndex, _currentIndex + 1);

		CheckAvailable();
	}
}
