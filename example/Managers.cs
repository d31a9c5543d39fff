// The persistent managers that every scene holds; a second copy destroys itself in its Awake.
using UnityEngine;
using UnityEngine.UI;

public static class Managers
{
	public static readonly string[] AchieveTexts = { "First race", "First win", "Car bought", "Case opened", "Tuned car" };

	public static void Build()
	{
		Sound();
		global::Build.Go("AdsManager").AddComponent<AdsManager>().AppKey = "app-key";
		global::Build.Go("AnalyticManager").AddComponent<AnalyticManager>();
		Promo();
		Tutorial();
		Achievements();
		global::Build.Go("FpsDisplay").AddComponent<FpsDisplay>();
	}

	private static void Sound()
	{
		GameObject go = global::Build.Go("SoundManager");
		SoundManager manager = go.AddComponent<SoundManager>();
		manager.MenuClip = new AudioClip("menu music", 120f);
		manager.Gameclip = new AudioClip("race music", 120f);
		GameObject music = global::Build.Go("Music", go.transform);
		manager.MusicSource = global::Build.Source(music, "menu music", 120f, true);
		music.AddComponent<MusicBaseScript>();
		foreach (SoundManager.SoundName sound in System.Enum.GetValues(typeof(SoundManager.SoundName)))
		{
			GameObject source = global::Build.Go("Sound " + sound, go.transform);
			global::Build.Source(source, sound.ToString(), 1f);
			global::Build.Set(source.AddComponent<SoundBaseScript>(), "SoundName", sound);
		}
	}

	private static void Promo()
	{
		GameObject go = global::Build.Go("PromoManager");
		PromoManager promo = go.AddComponent<PromoManager>();
		GameObject panel = global::Build.Ui("PromoPanel", go.transform, false);
		Image banner = global::Build.Picture("Banner", panel.transform);
		banner.gameObject.AddComponent<Button>().onClick.AddListener(() => PromoManager.Instance.OnClickPromo());
		global::Build.Button("Close", panel.transform, () => PromoManager.Instance.ClosePromo());
		global::Build.Set(promo, "_promoPanel", panel);
		global::Build.Set(promo, "_promoImage", banner);
	}

	private static void Tutorial()
	{
		GameObject go = global::Build.Go("TutorialManager");
		TutorialManagerScript tutorial = go.AddComponent<TutorialManagerScript>();
		tutorial.TutorialPanel = global::Build.Ui("TutorialPanel", go.transform, false);
		tutorial.TutorialText = global::Build.Label("Text", tutorial.TutorialPanel.transform);
		tutorial.SkipButton = global::Build.Button("Skip", tutorial.TutorialPanel.transform);
		tutorial.RightButton = global::Build.Button("Next", tutorial.TutorialPanel.transform);
	}

	private static void Achievements()
	{
		GameObject go = global::Build.Go("AchievementsManager");
		AchievementsManager manager = go.AddComponent<AchievementsManager>();

		GameObject item = global::Build.Ui("AchieveItem", null);
		AchieveItem achieveItem = item.AddComponent<AchieveItem>();
		global::Build.Set(achieveItem, "_image", global::Build.Picture("Image", item.transform));
		global::Build.Set(achieveItem, "_text", global::Build.Label("Title", item.transform));
		global::Build.Set(manager, "_achievePrefab", global::Build.Prefab(item));

		GameObject banner = global::Build.Ui("AchieveBanner", go.transform, false);
		AchieveBanner achieveBanner = banner.AddComponent<AchieveBanner>();
		global::Build.Set(achieveBanner, "_achievementImage", global::Build.Picture("Image", banner.transform));
		global::Build.Set(achieveBanner, "_achievementText", global::Build.Label("Title", banner.transform));
		global::Build.Button("Hide", banner.transform, achieveBanner.OnAnimEnd);
		global::Build.Set(manager, "_banner", achieveBanner);

		GameObject panel = global::Build.Ui("AchievePanel", go.transform, false);
		AchievePanel achievePanel = panel.AddComponent<AchievePanel>();
		global::Build.Set(achievePanel, "_backButton", global::Build.Button("Back", panel.transform));
		global::Build.Set(achievePanel, "_basePanel", global::Build.Ui("Items", panel.transform).transform);
		global::Build.Set(manager, "_achievePanel", achievePanel);

		global::Build.Set(manager, "_achieveImages", global::Build.Sprites("achieve", AchieveTexts.Length));
		global::Build.Set(manager, "_achieveTexts", AchieveTexts);
	}
}
