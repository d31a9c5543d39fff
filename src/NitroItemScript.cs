using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One selectable nitro slot in the shop. It tints itself when owned and passes clicks to its
/// NitroPanelScript, which must be set first with SetNitroPanel.
/// </summary>
public class NitroItemScript : MonoBehaviour
{
    public int ItemIndex;
    public GameObject FrameOn;

    private bool _isOn;
    private NitroPanelScript _nitroPanel;

    public void SetNitroPanel(NitroPanelScript panel)
    {
        _nitroPanel = panel;
    }

    public void SetOwned(bool owned)
    {
        Image image = GetComponent<Image>();
        image.color = owned ? new Color(0.96875f, 0.6875f, 0.24609375f) : Color.white;
    }

    public void Enable(bool enable)
    {
        _isOn = enable;
        FrameOn.SetActive(enable);
    }

    /// <summary>
    /// Clicks on the slot that is already selected are ignored, so reselecting it does not rerun
    /// the panel's checks.
    /// </summary>
    public void OnClick()
    {
        if (_isOn)
            return;

        _nitroPanel.OnNitroItemClicked(this);
    }
}
