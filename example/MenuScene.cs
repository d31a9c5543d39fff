// Scene "Menu" (build index 0) and "Shop" (index 1, the same layout opened on the shop): the menu panels, shop, tuning,
// cases and track selection, wired as the scene wires them.
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
	public static void BuildShop()
	{
		Build();
		Host.Find("MenuManager").GetComponent<MenuManager>().Shop();
	}

	public static void Build()
	{
		Managers.Build();

		GameObject camera = global::Build.Go("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 2f, -8f);
		Transform spoilerView = global::Build.Go("SpoilerView").transform;
		spoilerView.position = new Vector3(0f, 3f, -5f);
		spoilerView.rotation = Quaternion.Euler(20f, 0f, 0f);
		camera.AddComponent<CameraScript>().SpoilerPosition = spoilerView;

		Transform canvas = global::Build.Ui("Canvas", null, true, 1280f, 720f).transform;
		MenuManager menu = global::Build.Go("MenuManager").AddComponent<MenuManager>();
		RewardedAdPanelScript videoPanel = VideoPanel<RewardedAdPanelScript>(canvas);
		menu.VideoAdPanel = videoPanel;

		GameObject main = global::Build.Ui("MainPanel", canvas);
		menu.MainPanel = main;
		global::Build.Button("Play", main.transform, menu.Play);
		global::Build.Button("Options", main.transform, menu.Options);
		global::Build.Button("Shop", main.transform, menu.Shop);
		global::Build.Button("Tuning", main.transform, menu.Tuning);
		global::Build.Button("Cases", main.transform, () => menu.Cases(0));
		global::Build.Button("Quit", main.transform, menu.Quit);
		global::Build.Button("Achievements", main.transform, () => AchievementsManager.Instance.ShowAchievePanel());
		menu.VkButton = global::Build.Button("VkButton", main.transform, menu.OnVkButton).gameObject;
		global::Build.Button("MoreGames", main.transform).gameObject.AddComponent<OpenURL>();
		LogoLocalizationScript logo = global::Build.Picture("Logo", main.transform).gameObject.AddComponent<LogoLocalizationScript>();
		logo.LogoEn = global::Build.Sprite("logo_en");
		logo.LogoRu = global::Build.Sprite("logo_ru");
		global::Build.Localized("PlayLabel", main.transform, LocalizationManager.TextItems.Start);
		global::Build.Label("ShopLabel", main.transform).gameObject.AddComponent<LocaLabel>().textKey = "TuningTitle";

		GameObject login = global::Build.Ui("LoginPanel", canvas, false);
		menu.LoginPanel = login;
		global::Build.Localized("Title", login.transform, LocalizationManager.TextItems.EnterName);
		menu.PlayerNameInputField = global::Build.Ui("NameInput", login.transform).AddComponent<InputField>();

		menu.StatsPanel = Stats(canvas, menu);
		menu.SettingsPanel = Settings(canvas, menu.OnBack);
		Controls(menu.SettingsPanel.transform);
		menu.CasesPanel = CasesPanel(canvas, menu);
		menu.OpenCasePanel = OpenCase(canvas);
		menu.LevelsPanel = Levels(canvas, menu);
		menu.ShopPanel = Shop(canvas, menu, videoPanel);

		menu.VkPanel = VkPanel(canvas, main);
		videoPanel.transform.SetSiblingIndex(canvas.childCount - 1);
	}

	public static T VideoPanel<T>(Transform canvas) where T : RewardedAdPanelScript
	{
		GameObject panel = global::Build.Ui("VideoAdPanel", canvas, false);
		T script = panel.AddComponent<T>();
		script.PanelTitle = global::Build.Label("Title", panel.transform);
		script.PanelText = global::Build.Label("Text", panel.transform);
		script.NoInternetPanel = global::Build.Ui("NoInternet", panel.transform, false);
		global::Build.Localized("Text", script.NoInternetPanel.transform, LocalizationManager.TextItems.InternetRequire);
		global::Build.Button("Watch", panel.transform, script.OnAdClick);
		global::Build.Button("Close", panel.transform, script.ClosePanel);
		return script;
	}

	public static GameObject VkPanel(Transform parent, GameObject panelToActivate)
	{
		GameObject panel = global::Build.Ui("VkPanel", parent, false);
		VkPanelScript vk = panel.AddComponent<VkPanelScript>();
		vk.PanelToActivate = panelToActivate;
		global::Build.Button("Accept", panel.transform, vk.OnVkClick);
		global::Build.Button("Close", panel.transform, vk.OnCloseClick);
		return panel;
	}

	private static GameObject Stats(Transform canvas, MenuManager menu)
	{
		GameObject panel = global::Build.Ui("StatsPanel", canvas, false);
		StatsPanel stats = panel.AddComponent<StatsPanel>();
		stats.LevelProgressSlider = Slider("LevelProgress", panel.transform);
		stats.LevelText = global::Build.Label("Level", panel.transform);
		stats.PlayerNameText = global::Build.Label("Name", panel.transform);
		stats.ScoreText = global::Build.Label("Score", panel.transform);
		stats.RaceText = global::Build.Label("Races", panel.transform);
		stats.RunText = global::Build.Label("Run", panel.transform);
		Button cases = global::Build.Button("Cases", panel.transform, () => menu.Cases(2));
		stats.CasesButtonText = global::Build.Label("Text", cases.transform);
		global::Build.Button("StartGame", panel.transform, menu.StartGame);
		global::Build.Button("Back", panel.transform, menu.Menu);
		return panel;
	}

	public static CustomSlider Slider(string name, Transform parent)
	{
		GameObject go = global::Build.Ui(name, parent);
		CustomSlider slider = go.AddComponent<CustomSlider>();
		global::Build.Set(slider, "_filler", global::Build.Picture("Fill", go.transform));
		return slider;
	}

	public static GameObject Settings(Transform canvas, UnityEngine.Events.UnityAction back)
	{
		GameObject panel = global::Build.Ui("SettingsPanel", canvas, false);
		SettingsPanel settings = panel.AddComponent<SettingsPanel>();
		settings.SoundButtonSprites = new[] { global::Build.Sprite("sound_on"), global::Build.Sprite("sound_off") };
		settings.MusicButtonSprites = new[] { global::Build.Sprite("music_on"), global::Build.Sprite("music_off") };
		settings.SoundButton = global::Build.Button("SoundButton", panel.transform);
		settings.MusicButton = global::Build.Button("MusicButton", panel.transform);
		settings.SoundSlider = global::Build.Ui("SoundSlider", panel.transform).AddComponent<Slider>();
		settings.MusicSlider = global::Build.Ui("MusicSlider", panel.transform).AddComponent<Slider>();
		global::Build.Button("Back", panel.transform, back);
		return panel;
	}

	public static ControlsChecker Controls(Transform parent)
	{
		GameObject go = global::Build.Ui("Controls", parent);
		ControlsChecker checker = go.AddComponent<ControlsChecker>();
		string[] names = { "Accelerometer", "SteeringWheel", "Arrows" };
		checker.Toggles = new Toggle[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			int index = i;
			Toggle toggle = global::Build.Ui(names[i], go.transform).AddComponent<Toggle>();
			go.transform.GetChild(i).gameObject.AddComponent<ClickSound>();
			toggle.onValueChanged.AddListener(on =>
			{
				if (!on)
					return;
				foreach (Toggle other in checker.Toggles)
					if (other != checker.Toggles[index])
						other.isOn = false;
				checker.OnValueChange(index);
			});
			checker.Toggles[i] = toggle;
		}
		return checker;
	}

	private static GameObject CasesPanel(Transform canvas, MenuManager menu)
	{
		GameObject panel = global::Build.Ui("CasesPanel", canvas, false);
		CasesPanel cases = panel.AddComponent<CasesPanel>();
		cases.CaseAnim = panel.AddComponent<Animator>();
		cases.OpenButton = global::Build.Button("Open", panel.transform, cases.OnOpen);
		cases.OpenButtonText = global::Build.Label("Text", cases.OpenButton.transform);
		cases.KeysCountText = global::Build.Label("Keys", panel.transform);
		global::Build.Button("AddKey", panel.transform, cases.ShowAdditionalKeysPanel);
		global::Build.Button("Back", panel.transform, menu.OnBack);
		cases.WinPanel = global::Build.Ui("WinPanel", panel.transform, false);
		cases.WinItemImage = global::Build.Picture("Item", cases.WinPanel.transform);
		cases.WinItemText = global::Build.Label("Text", cases.WinPanel.transform);
		global::Build.Button("Take", cases.WinPanel.transform, cases.DisableWinPanel);
		cases.NoCasesPanel = global::Build.Ui("NoCasesPanel", panel.transform, false);
		global::Build.Localized("Title", cases.NoCasesPanel.transform, LocalizationManager.TextItems.NoCasesTitle);
		global::Build.Button("Ok", cases.NoCasesPanel.transform, () => cases.ShowNoCasesPanel(false));
		return panel;
	}

	private static GameObject OpenCase(Transform canvas)
	{
		const int itemsPerRoller = 8;
		const float itemWidth = 100f;
		GameObject panel = global::Build.Ui("OpenCasePanel", canvas, false);
		OpenCaseScript script = panel.AddComponent<OpenCaseScript>();
		script.ItemSprites = global::Build.Sprites("prize", 7);
		script.ItemNames = new[]
		{
			LocalizationManager.TextItems.Score1, LocalizationManager.TextItems.Score2, LocalizationManager.TextItems.Score3,
			LocalizationManager.TextItems.Key, LocalizationManager.TextItems.Case, LocalizationManager.TextItems.Tiger,
			LocalizationManager.TextItems.NewSpoiler
		};
		script.ItemColors = new[] { Color.white, Color.white, Color.blue, Color.green, Color.green, Color.red, Color.red };
		GameObject mask = global::Build.Ui("Mask", panel.transform, true, 600f, 120f);
		var rollers = new RectTransform[2];
		for (int r = 0; r < 2; r++)
		{
			rollers[r] = (RectTransform)global::Build.Ui("Roller" + r, mask.transform, true, itemsPerRoller * itemWidth, 120f).transform;
			rollers[r].anchoredPosition = new Vector2(-itemsPerRoller * itemWidth * (r + 0.5f), 0f);
			for (int i = 0; i < itemsPerRoller; i++)
			{
				GameObject item = global::Build.Ui("Item" + i, rollers[r], true, itemWidth, 120f);
				((RectTransform)item.transform).anchoredPosition = new Vector2(itemWidth * (i + 0.5f), 0f);
				CaseItem caseItem = item.AddComponent<CaseItem>();
				global::Build.Set(caseItem, "_backImage", item.AddComponent<Image>());
				global::Build.Set(caseItem, "_image", global::Build.Picture("Image", item.transform));
				global::Build.Set(caseItem, "_nameText", global::Build.Label("Name", item.transform));
			}
		}
		global::Build.Set(script, "_contentMask", (RectTransform)mask.transform);
		global::Build.Set(script, "_rouletteRollers", rollers);
		global::Build.Set(script, "_startButton", global::Build.Button("Start", panel.transform, script.StartRoulette));
		global::Build.Button("Back", panel.transform, () => MenuManager.Instance.OnBack());
		return panel;
	}

	private static GameObject Levels(Transform canvas, MenuManager menu)
	{
		GameObject panel = global::Build.Ui("LevelsPanel", canvas, false);
		TrackSelectionPanelScript tracks = panel.AddComponent<TrackSelectionPanelScript>();
		tracks.TrackImage = global::Build.Picture("Track", panel.transform);
		tracks.TrackSprites = global::Build.Sprites("track", 3);
		tracks.LapsCountText = global::Build.Label("Laps", panel.transform);
		global::Build.Button("PrevTrack", panel.transform, () => tracks.NextTrack(-1));
		global::Build.Button("NextTrack", panel.transform, () => tracks.NextTrack(1));
		global::Build.Button("LessLaps", panel.transform, () => tracks.LapCountSelection(-1));
		global::Build.Button("MoreLaps", panel.transform, () => tracks.LapCountSelection(1));
		global::Build.Button("Play", panel.transform, tracks.OnPlay);
		global::Build.Button("Back", panel.transform, menu.OnBack);
		return panel;
	}

	private static GameObject Shop(Transform canvas, MenuManager menu, RewardedAdPanelScript videoPanel)
	{
		GameObject panel = global::Build.Ui("ShopPanel", canvas, false);
		ShopMenu shop = panel.AddComponent<ShopMenu>();
		shop.VideoAdPanel = videoPanel;

		GameObject carContainer = global::Build.Go("CarContainer", panel.transform);
		shop.CarContainer = carContainer.AddComponent<CarContainerScript>();
		global::Build.Set(shop.CarContainer, "_dontSetOnStart", true);
		shop.CarContainer.CarPrefs = new GameObject[6];
		for (int i = 0; i < 6; i++)
			shop.CarContainer.CarPrefs[i] = global::Build.Prefab(Assets.Car("Car" + i, i));

		shop.ShopMidPanel = global::Build.Ui("MidPanel", panel.transform);
		shop.ShopPanel = global::Build.Ui("CarShop", shop.ShopMidPanel.transform);
		ShopManagerScript cars = shop.ShopPanel.AddComponent<ShopManagerScript>();
		cars.ScoreText = global::Build.Label("Score", shop.ShopPanel.transform);
		cars.ItemCostText = global::Build.Label("Cost", shop.ShopPanel.transform);
		cars.LockImage = global::Build.Picture("Lock", shop.ShopPanel.transform, "lock").gameObject;
		cars.BuyButton = global::Build.Button("Buy", shop.ShopPanel.transform, cars.BuyClick);
		cars.PlayButton = global::Build.Button("Play", shop.ShopPanel.transform, shop.OnPlay);
		global::Build.Button("Prev", shop.ShopPanel.transform, () => cars.ScrollItems(-1));
		global::Build.Button("Next", shop.ShopPanel.transform, () => cars.ScrollItems(1));
		global::Build.Button("Tuning", shop.ShopPanel.transform, shop.ShowTuning);
		global::Build.Button("AddPoints", shop.ShopPanel.transform, shop.AddPoints);
		global::Build.Button("Back", shop.ShopPanel.transform, menu.OnBack);
		cars.CaseNoticePanel = global::Build.Ui("CaseNoticePanel", shop.ShopPanel.transform, false);
		global::Build.Localized("Text", cars.CaseNoticePanel.transform, LocalizationManager.TextItems.CaseNoticeText);
		global::Build.Button("Close", cars.CaseNoticePanel.transform, () => cars.ShowCaseNoticePanel(false));
		global::Build.Button("Cases", cars.CaseNoticePanel.transform, () => menu.Cases(1));

		shop.TuningPanel = Tuning(shop.ShopMidPanel.transform);

		shop.NoCarPanel = global::Build.Ui("NoCarPanel", panel.transform, false);
		TapToDisable tap = shop.NoCarPanel.AddComponent<TapToDisable>();
		global::Build.Localized("Text", shop.NoCarPanel.transform, LocalizationManager.TextItems.NoCarText);
		global::Build.Button("Tap", shop.NoCarPanel.transform, tap.OnClick);
		return panel;
	}

	private static GameObject Tuning(Transform parent)
	{
		GameObject panel = global::Build.Ui("Tuning", parent, false);
		TuningManagerScript tuning = panel.AddComponent<TuningManagerScript>();

		GameObject main = global::Build.Ui("Main", panel.transform);
		global::Build.Button("Painting", main.transform, () => tuning.SetState(1));
		global::Build.Button("Nitro", main.transform, () => tuning.SetState(2));
		global::Build.Button("Spoilers", main.transform, () => tuning.SetState(3));
		GameObject newSpoiler = global::Build.Picture("NewSpoiler", main.transform, "new").gameObject;
		global::Build.Button("Back", main.transform, tuning.OnBack);

		GameObject painting = global::Build.Ui("Painting", panel.transform, false);
		PaintingPanelScript paint = painting.AddComponent<PaintingPanelScript>();
		var paintItems = new PaintingItemScript[8];
		for (int i = 0; i < paintItems.Length; i++)
		{
			Button button = global::Build.Button("Color" + i, painting.transform);
			paintItems[i] = button.gameObject.AddComponent<PaintingItemScript>();
			paintItems[i].ItemIndex = i;
			paintItems[i].ColorIndex = i;
			paintItems[i].FrameOn = global::Build.Picture("Frame", button.transform, "frame", false).gameObject;
			button.onClick.AddListener(paintItems[i].OnClick);
		}
		global::Build.Set(paint, "_paintItems", paintItems);
		Shopping(painting.transform, out paint.BuyButton, out paint.ScoreText, out paint.ItemCostText, paint.BuyClick, tuning);

		GameObject nitro = global::Build.Ui("Nitro", panel.transform, false);
		NitroPanelScript nitroPanel = nitro.AddComponent<NitroPanelScript>();
		var nitroItems = new NitroItemScript[3];
		for (int i = 0; i < nitroItems.Length; i++)
		{
			Button button = global::Build.Button("Nitro" + (i + 1), nitro.transform);
			nitroItems[i] = button.gameObject.AddComponent<NitroItemScript>();
			nitroItems[i].ItemIndex = i;
			nitroItems[i].FrameOn = global::Build.Picture("Frame", button.transform, "frame", false).gameObject;
			button.onClick.AddListener(nitroItems[i].OnClick);
		}
		global::Build.Set(nitroPanel, "_nitroItems", nitroItems);
		Shopping(nitro.transform, out nitroPanel.BuyButton, out nitroPanel.ScoreText, out nitroPanel.ItemCostText, nitroPanel.BuyClick, tuning);

		GameObject spoilers = global::Build.Ui("Spoilers", panel.transform, false);
		SpoilersPanelScript spoilersPanel = spoilers.AddComponent<SpoilersPanelScript>();
		global::Build.Button("Prev", spoilers.transform, () => spoilersPanel.NextSpoiler(-1));
		global::Build.Button("Next", spoilers.transform, () => spoilersPanel.NextSpoiler(1));
		spoilersPanel.LockImage = global::Build.Picture("Lock", spoilers.transform, "lock").gameObject;
		spoilersPanel.NewIndicator = global::Build.Picture("New", spoilers.transform, "new").gameObject;
		Shopping(spoilers.transform, out spoilersPanel.BuyButton, out spoilersPanel.ScoreText, out spoilersPanel.ItemCostText, spoilersPanel.BuyClick, tuning);

		global::Build.Set(tuning, "_mainPanel", main);
		global::Build.Set(tuning, "_paintingPanel", painting);
		global::Build.Set(tuning, "_nitroPanel", nitro);
		global::Build.Set(tuning, "_spoilersPanel", spoilers);
		global::Build.Set(tuning, "_newSpoilerImg", newSpoiler);
		return panel;
	}

	private static void Shopping(Transform panel, out Button buy, out Text score, out Text cost, UnityEngine.Events.UnityAction onBuy, TuningManagerScript tuning)
	{
		buy = global::Build.Button("Buy", panel, onBuy);
		score = global::Build.Label("Score", panel);
		cost = global::Build.Label("Cost", panel);
		global::Build.Button("Back", panel, tuning.OnBack);
	}
}
