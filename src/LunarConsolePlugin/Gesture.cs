/*
 * Gesture choices: none, or a downward swipe.
 */
using UnityEngine;

namespace LunarConsolePlugin
{
	public enum Gesture
	{
		None,
		SwipeDown,
	}
}
