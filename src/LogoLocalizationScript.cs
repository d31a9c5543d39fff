/*
 * Sets this object's Image to the Russian logo when the system language is Russian and to the
 * English one otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoLocalizationScript : MonoBehaviour
{
    public Sprite LogoRu;
    public Sprite LogoEn;

    private Image _img;

    private void Awake()
    {
        _img = GetComponent<Image>();
    }

    private void Start()
    {
        _img.sprite = Application.systemLanguage == SystemLanguage.Russian ? LogoRu : LogoEn;
    }
}
