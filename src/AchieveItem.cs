/*
 * Shows one achievement entry, drawing its icon fully opaque when reached and at half opacity
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchieveItem : MonoBehaviour
{
	[SerializeField]
	private Image _image;
	[SerializeField]
	private Text _text;

	public void Initialize(Sprite image, string title, bool isReached)
	{
		_image.sprite = image;
		_text.text = title;
		SetState(isReached);
	}

	public void SetState(bool isReached)
	{
		// Color is a struct, so it is copied, given a new alpha and assigned back, leaving the
		// tint untouched.
		var color = _image.color;
		color.a = isReached ? 1 : 0.5f;
		_image.color = color;
	}
}
