/*
 * Paint shop tab. Clicking a swatch previews its ColorIndex on the shop car and shows either the
 * price or a "Take" option. BuyClick buys the paint if needed and equips it. On disable the car
 * goes back to the equipped color, so a preview that was not bought does not stay. _currentIndex
 * is used both as the owned-item index and as the position in _paintItems, so each ItemIndex must
 * match its array position.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PaintingPanelScript : MonoBehaviour
{
    private const int PaintCost = 500;

    [SerializeField]
    private PaintingItemScript[] _paintItems;

    public Button BuyButton;
    public Text ScoreText;
    public Text ItemCostText;

    private int _currentIndex;
    private ItemType _currentType = ItemType.Paint;


    private void Awake()
    {
        foreach (var paintItem in _paintItems)
            paintItem.SetPaintingPanel(this);
    }

    /// <summary>
    /// Reselects the swatch whose ColorIndex equals the equipped paint, or the first swatch if none
    /// matches.
    /// </summary>
    private void OnEnable()
    {
        var paint = _paintItems.FirstOrDefault(i => i.ColorIndex == PlayerProfiler.GetEquipedItem(1));
        if (!paint)
            _paintItems[0].OnClick();
        else
            paint.OnClick();
    }

    private void OnDisable()
    {
        ShopMenu.Instance.SetCarColor(PlayerProfiler.GetEquipedItem(1));
    }

    public void OnPaintItemClicked(PaintingItemScript item)
    {
        foreach (var paintItem in _paintItems)
        {
            paintItem.Enable(paintItem == item);
        }
        ShopMenu.Instance.SetCarColor(item.ColorIndex);
        _currentIndex = item.ItemIndex;
        CheckAvailable();
    }

    /// <summary>
    /// An owned paint that is already equipped shows no text and a disabled button. An owned one
    /// that is not equipped offers "Take". An unowned one shows PaintCost, in red when the score is
    /// too low.
    /// </summary>
    public void CheckAvailable()
    {
        bool isAvailable = PlayerProfiler.GetItem((int) _currentType, _currentIndex);

        if (isAvailable)
        {
            var isEquiped = PlayerProfiler.GetEquipedItem((int)_currentType) == _paintItems[_currentIndex].ColorIndex;
            ItemCostText.color = Color.black;
            ItemCostText.text = isEquiped ? string.Empty : LocalizationManager.GetText(LocalizationManager.TextItems.Take);
            BuyButton.interactable = !isEquiped;
        }
        else
        {
            ItemCostText.text = PaintCost.ToString();
            BuyButton.interactable = true;
            ItemCostText.color = PaintCost <= PlayerProfiler.Score
                    ? Color.black
                    : Color.red;
        }

        ScoreText.text = PlayerProfiler.Score.ToString();
    }

    /// <summary>
    /// An owned paint skips payment and is simply equipped. An unowned one is paid for first, or
    /// refused with a not-enough-points message.
    /// </summary>
    public void BuyClick()
    {
        bool isAvailable = PlayerProfiler.GetItem((int) _currentType, _currentIndex);

        if (!isAvailable)
        {
            if (PlayerProfiler.Score < PaintCost)
            {
                ShopMenu.Instance.NotEnoughPoints();
                CheckAvailable();
                return;
            }

            PlayerProfiler.Score -= PaintCost;
            PlayerProfiler.SetItem((int) _currentType, _currentIndex);
            if (_currentType == ItemType.Cars)
                PlayerProfiler.IsCarEquiped = true;

            if (AnalyticManager.Instance)
                AnalyticManager.Instance.ScoreSpent(PaintCost);
        }

        PlayerProfiler.SetEquipedItem((int) _currentType, _paintItems[_currentIndex].ColorIndex);

        CheckAvailable();

        SoundManager.Instance.PlaySound(SoundManager.SoundName.Painting);
    }
}
