/*
 * Sets the diffuse and emission colours of each listed material once, on wake, which affects every
 * renderer using those materials.
 */
using UnityEngine;

public class ScenePainterScript : MonoBehaviour
{
	public Material[] MatsToPaint;
	public Color DifColor;
	public Color EmissionColor;

	private void Awake()
	{
		foreach (Material mat in MatsToPaint)
		{
			mat.SetColor("_DiffuseColor", DifColor);
			mat.SetColor("_EmissionColor", EmissionColor);
		}
	}
}
