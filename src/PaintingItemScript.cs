/*
 * One paint swatch in the shop. It keeps its selected frame and passes clicks to its
 * PaintingPanelScript, set with SetPaintingPanel.
 */
using UnityEngine;

public class PaintingItemScript : MonoBehaviour
{
    public int ItemIndex;
    public int ColorIndex;
    public GameObject FrameOn;

    private bool _isOn;
    private PaintingPanelScript _paintingPanel;

    public void SetPaintingPanel(PaintingPanelScript panel)
    {
        _paintingPanel = panel;
    }

    public void Enable(bool enable)
    {
        _isOn = enable;
        FrameOn.SetActive(enable);
    }

    /// <summary>
    /// Ignored when the swatch is already selected.
    /// </summary>
    public void OnClick()
    {
        if(_isOn)
            return;

        _paintingPanel.OnPaintItemClicked(this);
    }
}
