// The host's part of the engine: sets the device up, holds the scene table, and carries out typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public static void Setup(string prefsFile = null, SystemLanguage language = SystemLanguage.English, bool offline = false)
	{
		Engine.Reset();
		PlayerPrefs.FilePath = prefsFile;
		Engine.Language = language;
		Engine.Reachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		Advertisement.NextResult = ShowResult.Finished;
		Assets.Register();
		Engine.AddScene("Menu", 0, MenuScene.Build);
		Engine.AddScene("Shop", 1, MenuScene.BuildShop);
		for (int i = 1; i <= 3; i++)
		{
			int track = i;
			Engine.AddScene("Track" + i, i + 1, () => TrackScene.Build(track));
			Engine.AddScene("Level" + i, i + 1, () => TrackScene.Build(track));
		}
		Engine.AddScene("MainMenu", 5, MainMenuScene.Build);
		Engine.LoadScene("Menu");
		Engine.Frame();
	}

	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		foreach (GameObject root in Engine.Roots().Where(r => r.name == parts[0]))
		{
			Transform found = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
			if (found != null)
				return found.gameObject;
		}
		throw new ArgumentException("no object at " + path);
	}

	public static string Run(string line)
	{
		// A quoted word may hold spaces: click "Main Camera/Child".
		string[] words = System.Text.RegularExpressions.Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (words.Length == 0 || words[0].StartsWith("#"))
			return string.Empty;
		string arg = words.Length > 1 ? words[1] : null;
		string rest = words.Length > 2 ? string.Join(" ", words.Skip(2)) : string.Empty;
		switch (words[0])
		{
			case "show":
				return Show(arg);
			case "click":
				Click(Find(arg));
				break;
			case "down":
				PointerDown(Find(arg));
				Find(arg).GetComponent<PointerEvents>()?.Down.Invoke();
				break;
			case "up":
				Find(arg).GetComponent<PointerEvents>()?.Up.Invoke();
				break;
			case "type":
				InputField field = Find(arg).GetComponent<InputField>();
				field.text = rest;
				field.onEndEdit.Invoke(rest);
				break;
			case "slide":
				Find(arg).GetComponent<Slider>().value = Number(rest);
				break;
			case "key":
				Engine.KeysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				break;
			case "tap":
				Engine.TouchCount = 1;
				break;
			case "tilt":
				Engine.Acceleration = new Vector3(Number(arg), 0f, 0f);
				return string.Empty;
			case "wait":
				Engine.Run(Number(arg));
				return string.Empty;
			case "call":
				Call(Find(arg), words[2], words.Skip(3).ToArray());
				break;
			case "menu":
				ContextMenu(Find(arg), rest);
				break;
			case "scene":
				SceneManager.LoadScene(arg);
				break;
			case "app":
				Engine.SendToAll("OnApplicationPause", arg == "pause");
				break;
			case "ads":
				Advertisement.NextResult = (ShowResult)Enum.Parse(typeof(ShowResult), arg, true);
				return string.Empty;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
		int serial = Engine.SceneSerial;
		Engine.Frame();
		if (Engine.SceneSerial != serial)
			Engine.Frame();
		return string.Empty;
	}

	public static string Show(string under = null)
	{
		var text = new StringBuilder("scene " + Engine.ActiveScene + "\n");
		foreach (GameObject root in Engine.Roots())
			Describe(root.transform, root.name, under, text);
		foreach (string label in Engine.Labels)
			text.Append("label ").Append(label).Append('\n');
		return text.ToString();
	}

	private static void Describe(Transform trns, string path, string under, StringBuilder text)
	{
		if (!trns.gameObject.activeSelf)
			return;
		if (under == null || path.StartsWith(under))
		{
			var line = new StringBuilder(path);
			Text label = trns.GetComponent<Text>();
			if (label != null && label.enabled)
			{
				line.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
				if (!label.color.Equals(Color.white))
					line.Append(" color ").Append(label.color);
			}
			Image image = trns.GetComponent<Image>();
			if (image != null)
			{
				if (image.sprite != null && image.sprite.name != "button")
					line.Append(" [").Append(image.sprite.name).Append(']');
				if (image.fillAmount < 1f)
					line.Append(" fill ").Append(image.fillAmount.ToString("0.000", CultureInfo.InvariantCulture));
				if (image.color.a < 1f)
					line.Append(" alpha ").Append(image.color.a.ToString("0.000", CultureInfo.InvariantCulture));
			}
			MeshRenderer mesh = trns.GetComponent<MeshRenderer>();
			if (mesh != null)
				foreach (Material material in mesh.materials)
					foreach (var color in material.Colors)
						line.Append(' ').Append(material.name).Append('.').Append(color.Key).Append(' ').Append(color.Value);
			ParticleSystem particles = trns.GetComponent<ParticleSystem>();
			if (particles != null)
				line.Append(" start color ").Append(particles.startColor);
			Selectable selectable = trns.GetComponent<Selectable>();
			if (selectable != null && !selectable.interactable)
				line.Append(" (not interactable)");
			Toggle toggle = trns.GetComponent<Toggle>();
			if (toggle != null)
				line.Append(toggle.isOn ? " (on)" : " (off)");
			text.Append(line).Append('\n');
		}
		for (int i = 0; i < trns.childCount; i++)
			Describe(trns.GetChild(i), path + "/" + trns.GetChild(i).name, under, text);
	}

	private static void Click(GameObject go)
	{
		if (!go.activeInHierarchy)
			throw new InvalidOperationException(go.name + " is not active");
		Selectable selectable = go.GetComponent<Selectable>();
		if (selectable != null && !selectable.interactable)
		{
			Engine.Log("[host] " + go.name + " is not interactable");
			return;
		}
		PointerDown(go);
		if (selectable is Toggle toggle)
			toggle.isOn = true;
		else
			go.GetComponent<Button>().onClick.Invoke();
	}

	private static void PointerDown(GameObject go)
	{
		foreach (IPointerDownHandler handler in go.GetComponents<IPointerDownHandler>())
			handler.OnPointerDown(new PointerEventData());
	}

	private static void Call(GameObject go, string target, string[] args)
	{
		string[] names = target.Split('.');
		Component component = go.GetComponents<Component>().First(c => c.GetType().Name == names[0]);
		MethodInfo method = component.GetType().GetMethods().First(m => m.Name == names[1] && m.GetParameters().Length == args.Length);
		object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
		object result = method.Invoke(component, values);
		if (result != null)
			Engine.Log("[host] " + target + " returned " + result);
	}

	private static void ContextMenu(GameObject go, string label)
	{
		foreach (Component c in go.GetComponents<Component>())
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.GetCustomAttribute<UnityEngine.ContextMenu>()?.menuItem == label)
				{
					m.Invoke(c, null);
					return;
				}
		throw new ArgumentException("no context menu " + label);
	}

	private static object Convert(string value, Type type)
	{
		if (type == typeof(Transform))
			return Find(value).transform;
		if (type == typeof(GameObject))
			return Find(value);
		if (type.IsEnum)
			return Enum.Parse(type, value);
		if (type == typeof(Vector3))
		{
			float[] v = value.Split(',').Select(Number).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	private static float Number(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
}
