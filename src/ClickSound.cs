/*
 * Plays the simple click sound on pointer down; OnClick can also be wired directly and does
 * nothing when no SoundManager exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickSound : MonoBehaviour, IPointerDownHandler
{
    public void OnClick()
    {
        if (SoundManager.Instance)
        {
            SoundManager.Instance.PlaySound(SoundManager.SoundName.SimpleClick);
        }
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnClick();
    }
}
