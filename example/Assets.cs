// Assets that live outside the scenes: the spoiler sets that SpoilerScript loads through Resources.
using UnityEngine;

public static class Assets
{
	public static void Register()
	{
		Engine.Assets["Spoilers"] = SpoilerSet("Spoilers", 20);
		Engine.Assets["Spoilers_hatch"] = SpoilerSet("Spoilers_hatch", 5);
	}

	private static GameObject SpoilerSet(string name, int count)
	{
		GameObject hub = Build.Go(name);
		for (int i = 0; i < count; i++)
			Build.Go("Spoiler" + i, hub.transform).AddComponent<MeshRenderer>().material = new Material("spoiler");
		return Build.Prefab(hub);
	}

	// A car as the shop and the race show it: a body with the "body" and paint materials, CarPainterScript and SpoilerScript.
	public static GameObject Car(string name, int index, Transform parent = null)
	{
		GameObject car = Build.Go(name, parent);
		MeshRenderer body = Build.Go("Body", car.transform).AddComponent<MeshRenderer>();
		body.materials = new[] { new Material("body"), new Material("paint") };
		SpoilerScript spoiler = car.AddComponent<SpoilerScript>();
		Build.Set(spoiler, "_type", index < 2 || index == 5 ? SpoilerType.Sedan : SpoilerType.Hatchback);
		Build.Set(spoiler, "_parentObject", car.transform);
		Build.Set(spoiler, "_localPosition", new Vector3(0f, 1.2f, -2f));
		car.AddComponent<CarPainterScript>().MeshToBePainted = body;
		return car;
	}
}
