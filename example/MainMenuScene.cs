// Scene "MainMenu": the legacy main menu of job 16.
public static class MainMenuScene
{
	public static void Build()
	{
		Managers.Build();
	}
}
