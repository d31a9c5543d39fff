/*
 * Defines a component whose Start and Update callbacks do nothing.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
