/*
 * Opens the serialized URL whenever the Button on the same object is clicked; the listener is
 * registered in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class OpenURL : MonoBehaviour
{
	[SerializeField]
	private string _url = "https://store.example/apps/developer?id=SampleStudio";

	private Button _button;

	private void Awake()
	{
		_button = GetComponent<Button>();
		_button.onClick.AddListener(OnClick);
	}

	private void OnClick()
	{
		Application.OpenURL(_url);
	}
}
