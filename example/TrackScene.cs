// Scenes "Track1".."Track3" (build indexes 2..4): filled by the race issue.
public static class TrackScene
{
	public static void Build(int track)
	{
		Managers.Build();
	}
}
