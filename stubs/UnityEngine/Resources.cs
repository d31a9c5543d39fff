// Stand-in for the Unity engine's Resources and TextAsset: assets the host registers by name, text assets read from a folder.
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			if (Engine.Assets.TryGetValue(path, out Object asset))
				return asset;
			string file = Directory.Exists(Engine.ResourcesFolder)
				? Directory.GetFiles(Engine.ResourcesFolder, path + ".*").FirstOrDefault()
				: null;
			return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = path };
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; private set; }
	}
}
