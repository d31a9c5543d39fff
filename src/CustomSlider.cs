/*
 * Wraps an Image fill amount so it can be set directly or advanced with wrap-around.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomSlider : MonoBehaviour
{
    [SerializeField]
    private Image _filler;

    public void SetValue(float fillValue)
    {
        _filler.fillAmount = fillValue;
    }

    /// <summary>
    /// Returns true when the fill passes 1 and keeps the overflow, so 0.9 plus 0.3 leaves 0.2 and
    /// returns true.
    /// </summary>
    public bool IncreaseValue(float amount)
    {
        var value = _filler.fillAmount + amount;
        if (value >= 1f)
        {
            _filler.fillAmount = value-1;
            return true;
        }
        else
        {
            _filler.fillAmount = value;
            return false;
        }
    }


}
