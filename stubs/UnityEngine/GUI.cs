// Stand-in for the Unity engine's immediate-mode GUI: labels drawn in OnGUI are kept for the host to show.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Labels.Add(text); }
	}
}
