/*
 * On start, replaces the attached Text with the localized string whose TextItems name matches
 * textKey; an unknown key makes Enum.Parse throw.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class LocaLabel : MonoBehaviour
{
    public string textKey;
    Text text;

    void Start()
    {
        text = GetComponent<Text>();
        text.text = LocalizationManager.GetText((LocalizationManager.TextItems)System.Enum.Parse(typeof(LocalizationManager.TextItems), textKey));
    }
}
