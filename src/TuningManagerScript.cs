/*
 * Tuning screen controller that keeps exactly one of four panels visible (main, painting, nitro or
 * spoilers) and records which one as its state. Back or Escape steps from a sub-panel to state 0,
 * and from the main panel to the menu.
 */
using UnityEngine;

public class TuningManagerScript : MonoBehaviour
{
    TuningType _state;
    [SerializeField]
    GameObject _mainPanel;
    [SerializeField]
    GameObject _paintingPanel;
    [SerializeField]
    GameObject _nitroPanel;
    [SerializeField]
    GameObject _spoilersPanel;
    [SerializeField]
    GameObject _newSpoilerImg;

    private void OnEnable()
    {
        // Each opening starts at state 0 and passes PlayerProfiler.GetEquipedItem(0) to the shop
        // preview. The new-spoiler image shows whenever NewSpoilerId is not -1.
        SetState(0);
        ShopMenu.Instance.SetCar(PlayerProfiler.GetEquipedItem(0));
        _newSpoilerImg.SetActive(PlayerProfiler.NewSpoilerId != -1);
    }

    /// <summary>
    /// Rechecks each sub-panel after a video ad, including hidden ones, since GetComponent also
    /// finds components on inactive objects.
    /// </summary>
    public void OnVideoAdShown ()
    {
        _paintingPanel.GetComponent<PaintingPanelScript>().CheckAvailable();
        _nitroPanel.GetComponent<NitroPanelScript>().CheckAvailable();
        _spoilersPanel.GetComponent<SpoilersPanelScript>().CheckAvailable();
    }

    /// <summary>
    /// Takes an int so UI buttons can pass it directly. A value that matches no case still updates
    /// _state but leaves the panels unchanged.
    /// </summary>
    public void SetState(int type)
    {
        _state = (TuningType)type;

        switch (_state)
        {
            case TuningType.MainPanel:
                _mainPanel.SetActive(true);
                _paintingPanel.SetActive(false);
                _nitroPanel.SetActive(false);
                _spoilersPanel.SetActive(false);
                break;
            case TuningType.Painting:
                _paintingPanel.SetActive(true);
                _mainPanel.SetActive(false);
                _nitroPanel.SetActive(false);
                _spoilersPanel.SetActive(false);
                break;
            case TuningType.Nitro:
                _nitroPanel.SetActive(true);
                _mainPanel.SetActive(false);
                _paintingPanel.SetActive(false);
                _spoilersPanel.SetActive(false);
                break;
            case TuningType.Spoilers:
                _spoilersPanel.SetActive(true);
                _nitroPanel.SetActive(false);
                _mainPanel.SetActive(false);
                _paintingPanel.SetActive(false);
                break;
        }
    }

    private void Update()
    {
        // In Unity the Android back button also arrives as Escape, so both paths go through
        // OnBack.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }


    public void OnBack()
    {
        switch (_state)
        {
            case TuningType.MainPanel:
                MenuManager.Instance.Menu();
                break;
            case TuningType.Painting:
                SetState(0);
                break;
            case TuningType.Nitro:
                SetState(0);
                break;
            case TuningType.Spoilers:
                SetState(0);
                break;
        }
    }
}
