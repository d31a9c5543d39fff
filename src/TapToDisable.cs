/*
 * Click handler that hides the no-car notice and restores the shop's middle panel.
 */
using UnityEngine;

public class TapToDisable : MonoBehaviour
{
    public void OnClick()
    {
        ShopMenu.Instance.ShowNoCarPanel(false);
    }
}
