/*
 * Registers itself with TrackManager as a start position on wake.
 */
using UnityEngine;

public class StartPositionScript : MonoBehaviour
{
	private void Awake()
	{
        TrackManager.Instance.AddStartPosition(this);
	}
}
