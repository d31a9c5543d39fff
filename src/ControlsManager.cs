/*
 * Stores the chosen control scheme, and whether controls were configured, in PlayerPrefs. On start
 * it shows the boost button only when PlayerProfiler.BoostIndex is positive, and it activates the
 * first control set unless the stored type is 0 (Accelerometer).
 */
using UnityEngine;

public class ControlsManager : MonoBehaviour
{
	public static ControlsManager Instance;
	public static int ControlTypeValue
	{
		get
		{
			return PlayerPrefs.GetInt("ControlType", (int) ControlType.Arrows);
		}
		set
		{
			// Stored values are clamped to the range 0 to 2 and saved at once.
			PlayerPrefs.SetInt("ControlType", Mathf.Clamp(value, 0, 2));
			PlayerPrefs.Save();
		}
	}
	public static bool IsControlsSet
	{
		get { return PlayerPrefs.GetInt("ControlsSet", 0) == 1; }
		set
		{
			PlayerPrefs.SetInt("ControlsSet", value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
	[SerializeField]
	private GameObject[] _controls;
	[SerializeField]
	private GameObject _boostButton;

	public enum ControlType
	{
		Accelerometer = 0,
		Arrows
	}

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		InitializeControls();
	}

	private void InitializeControls()
	{
		_boostButton.SetActive(PlayerProfiler.BoostIndex > 0);

		if (ControlTypeValue == 0)
			return;

		_controls[0].SetActive(true);
	}
}
