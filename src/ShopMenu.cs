/*
 * Controller for the garage menu that switches between the shop and tuning panels, shows the
 * chosen car through CarContainerScript, and blocks play and tuning until a car is equipped. It is
 * the IShowVideo requester for rewarded-ad panels. When one of those panels closes, it refreshes
 * whichever panel the current state names.
 */
using UnityEngine;

public class ShopMenu : MonoBehaviour, IShowVideo
{
    public static ShopMenu Instance;

    private ShopMenuState _state;

    /// <summary>
    /// Магазин
    /// </summary>
    public GameObject ShopPanel;
	private ShopManagerScript _shopManager;

    /// <summary>
    /// Тюнинг
    /// </summary>
    public GameObject TuningPanel;
	private TuningManagerScript _tuningManager;
    public GameObject NoCarPanel;
    public GameObject ShopMidPanel;
	public CarContainerScript CarContainer;

		private GameObject _currentCar;

	public RewardedAdPanelScript VideoAdPanel;

    private void Awake()
    {
        // Overwritten on every wake with no duplicate check, so the most recently woken menu wins.
        Instance = this;
        // Restores normal time flow whenever the menu wakes.
        Time.timeScale = 1.0f;

		_shopManager = ShopPanel.GetComponent<ShopManagerScript>();
		_tuningManager = TuningPanel.GetComponent<TuningManagerScript>();
    }

    private void OnEnable()
    {
        // A pending tuning request from the profile opens tuning once and is then cleared.
        if (PlayerProfiler.ShowTuning)
        {
            SetState(ShopMenuState.Tuning);
            PlayerProfiler.ShowTuning = false;
        }
        else
        {
            SetState(ShopMenuState.Shop);
        }

		// Slot 0 of the equipped items is read as the car index.
		SetCar(PlayerProfiler.GetEquipedItem(0));
    }

	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			PlayerProfiler.Score += 5000;
		}
	}

    private void SetState(ShopMenuState state)
    {
        _state = state;

        switch(_state)
        {
            case ShopMenuState.Shop:
                ShopPanel.SetActive(true);
                TuningPanel.SetActive(false);
                break;

            case ShopMenuState.Tuning:
                ShopPanel.SetActive(false);
                TuningPanel.SetActive(true);
                break;
        }
    }

	public void SetCar(int index)
	{
		// _currentCar holds whatever the container returns; SetCarColor and GetCarSpoiler depend
		// on it being set first.
		_currentCar = CarContainer.SetCar(index);
	}

	public void SetCarColor(int colorIndex)
	{
		_currentCar.GetComponent<CarPainterScript>().SetColor(colorIndex);
	}

	public SpoilerScript GetCarSpoiler()
	{
		return _currentCar.GetComponent<SpoilerScript>();
	}

    /// <summary>
    /// The no-car notice and the middle shop panel are toggled opposite to each other, so they
    /// never show together.
    /// </summary>
    public void ShowNoCarPanel(bool show)
    {
        NoCarPanel.SetActive(show);
        ShopMidPanel.SetActive(!show);
    }

    public void OnPlay()
    {
        if(!PlayerProfiler.IsCarEquiped)
        {
            ShowNoCarPanel(true);
            return;
        }

        MenuManager.Instance.Play();
    }

    public void ShowTuning()
    {
        if (!PlayerProfiler.IsCarEquiped)
        {
            ShowNoCarPanel(true);
            return;
        }

        SetState(ShopMenuState.Tuning);
    }

    public void NotEnoughPoints()
    {
        VideoAdPanel.ShowPanel(RewardPanelTypes.NotEnough, this);
    }

	public void AddPoints()
    {
        VideoAdPanel.ShowPanel(RewardPanelTypes.AddPoints, this);
    }

	/// <summary>
	/// In the shop state this re-runs Init on the shop manager; in the tuning state it passes the
	/// event to the tuning manager.
	/// </summary>
	public void OnRewardedPanelClosed()
	{
		switch(_state)
		{
			case ShopMenuState.Shop:
				_shopManager.Init();
				break;

			case ShopMenuState.Tuning:
				_tuningManager.OnVideoAdShown();
				break;
		}
	}
}
