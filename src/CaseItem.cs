/*
 * Shows one prize cell on the case roulette strip and, when the strip stops, reports its prize id
 * to the owning OpenCaseScript if the cell lies over the strip's zero point. Init must run before
 * OnStop, because OnStop uses the panel reference that Init stores.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaseItem : MonoBehaviour
{
    [SerializeField]
    private Image _image;
    [SerializeField]
    private Text _nameText;
    [SerializeField]
    private Image _backImage;

    private RectTransform _rectTrns;
    private RectTransform _parentTrns;
    private int _id;
    private OpenCaseScript _openCasePanel;

    private void Awake()
    {
        _rectTrns = GetComponent<RectTransform>();
        _parentTrns = _rectTrns.parent as RectTransform;
    }

    public void Init(int id, Sprite itemImage, string itemName, Color backColor, OpenCaseScript panel)
    {
        _id = id;
        _image.sprite = itemImage;
        _nameText.text = itemName;
        _backImage.color = backColor;
        _openCasePanel = panel;
    }

    /// <summary>
    /// The cell's x is the strip's anchored x plus its own anchored x. For example, a strip at -300
    /// and a cell at 320 with width 100 give x 20, so the span is -30 to 70 and covers 0, and the
    /// prize is claimed.
    /// </summary>
    public void OnStop()
    {
        var stripPos = _parentTrns.anchoredPosition.x;
        var pos = stripPos + _rectTrns.anchoredPosition.x;
        var width = _rectTrns.rect.width;

        var left = pos - (width/2);
        var right = pos + (width/2);

        if (left <= 0 && right >= 0)
        {
            _openCasePanel.TakeItemBonus(_id);
        }
    }
}
