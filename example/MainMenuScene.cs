// Scene "MainMenu": the legacy main menu, with its track selection (levels grid, controls, VK offer), settings,
// loading panel, VK offer and the promo list banner (PromoManagerScript).
using UnityEngine;
using UnityEngine.UI;

public static class MainMenuScene
{
	public static void Build()
	{
		Managers.Build();

		Transform canvas = global::Build.Ui("Canvas", null, true, 1280f, 720f).transform;
		MainMenu menu = global::Build.Go("MainMenu").AddComponent<MainMenu>();

		GameObject main = global::Build.Ui("MainPanel", canvas);
		menu.MainPanel = main;
		global::Build.Button("Play", main.transform, menu.PlayButton);
		global::Build.Button("Levels", main.transform, menu.LevelsButton);
		global::Build.Button("Tuning", main.transform, menu.TuningButton);
		global::Build.Button("Shop", main.transform, menu.ShopButton);
		global::Build.Button("Settings", main.transform, menu.SettingsButton);
		global::Build.Button("Exit", main.transform, menu.ExitButton);
		menu.VkButton = global::Build.Button("VkButton", main.transform, menu.OnVkButton).gameObject;

		menu.TrackSelectionPanel = TrackSelection(canvas, menu);
		menu.SettingsPanel = MenuScene.Settings(canvas, menu.BackButton);
		menu.LoadingPanel = global::Build.Ui("LoadingPanel", canvas, false);
		global::Build.Localized("Text", menu.LoadingPanel.transform, LocalizationManager.TextItems.Loading);
		menu.VkPanel = MenuScene.VkPanel(canvas, main);

		PromoManagerScript promo = global::Build.Go("PromoList").AddComponent<PromoManagerScript>();
		promo.PromoPanel = global::Build.Ui("PromoPanel", promo.transform, false);
		promo.PromoImage = global::Build.Picture("Banner", promo.PromoPanel.transform);
		promo.PromoImage.gameObject.AddComponent<Button>().onClick.AddListener(promo.OnClickPromo);
		global::Build.Button("Close", promo.PromoPanel.transform, promo.ClosePromo);
	}

	private static GameObject TrackSelection(Transform canvas, MainMenu menu)
	{
		GameObject panel = global::Build.Ui("TrackSelectionPanel", canvas, false);
		PanelsManagerScript panels = panel.AddComponent<PanelsManagerScript>();

		panels.LevelsPanel = global::Build.Ui("LevelsPanel", panel.transform, false);
		LevelsInfo levels = panels.LevelsPanel.AddComponent<LevelsInfo>();
		levels.levelsCount = 3;
		levels.container = global::Build.Ui("Grid", panels.LevelsPanel.transform);
		GameObject button = global::Build.Button("Level", null).gameObject;
		levels.buttonPrefab = button.AddComponent<Level>();
		levels.buttonPrefab.LockObject = global::Build.Picture("Lock", button.transform, "lock").gameObject;
		levels.buttonPrefab.BuyButton = global::Build.Button("Buy", button.transform).gameObject;
		global::Build.Prefab(button);
		global::Build.Button("Controls", panels.LevelsPanel.transform, () =>
		{
			panels.ControlsPanel.SetActive(true);
			panels.LevelsPanel.SetActive(false);
		});
		global::Build.Button("Back", panels.LevelsPanel.transform, menu.BackButton);

		panels.ControlsPanel = global::Build.Ui("ControlsPanel", panel.transform, false);
		MenuScene.Controls(panels.ControlsPanel.transform);
		global::Build.Button("Close", panels.ControlsPanel.transform, panels.CloseControlsPanel);

		panels.VkPanel = MenuScene.VkPanel(panel.transform, panels.LevelsPanel);
		return panel;
	}
}
