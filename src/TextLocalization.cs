/*
 * Sets the sibling Text component, once in Start, to the localized string for the inspector-chosen
 * TextItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLocalization : MonoBehaviour {
	public LocalizationManager.TextItems TextItem;

	Text _textUI;

	// Use this for initialization
	void Start () {
		_textUI = GetComponent<Text> ();
		_textUI.text = LocalizationManager.GetText (TextItem);
	}
}
