/*
 * Implemented by objects that are notified when a promo is closed.
 */
using UnityEngine;

public interface IShowPromo {

	void OnPromoClosed();
}
