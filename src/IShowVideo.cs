/*
 * Implemented by objects that are notified when the rewarded panel closes.
 */
using UnityEngine;

public interface IShowVideo {
	void OnRewardedPanelClosed();
}
