/*
 * Builds the achievements list. Initialize destroys any previous entries, shows the panel, then
 * instantiates one prefab per achievement under the base panel, taking each reached state from
 * PlayerProfiler. SetAchieveState updates an existing entry by index, and the back button hides
 * the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievePanel : MonoBehaviour
{
	[SerializeField]
	private Button _backButton;
	[SerializeField]
	private Transform _basePanel;
	private readonly List<AchieveItem> _achieves = new List<AchieveItem>();

	private void Start()
	{
		_backButton.onClick.AddListener(OnBack);
	}

	private void OnBack()
	{
		gameObject.SetActive(false);
	}

	public void Initialize(int achievesCount, GameObject achievePrefab, Sprite[] images, string[] texts)
	{
		ClearItems();
		gameObject.SetActive(true);
		for (var i = 0; i < achievesCount; i++)
		{
			var go = Instantiate(achievePrefab);
			var tr = go.transform;
			// Passing false keeps the prefab's local layout rather than its world position.
			tr.SetParent(_basePanel, false);
			var a = go.GetComponent<AchieveItem>();
			// images and texts must each hold at least achievesCount elements, or the indexing
			// throws.
			a.Initialize(images[i], texts[i], PlayerProfiler.GetAchieve(i));
			_achieves.Add(a);
		}
	}

	public void SetAchieveState(int index, bool state)
	{
		// Indexes at or beyond the number of built entries are ignored.
		if (index < _achieves.Count)
			_achieves[index].SetState(state);
	}

	private void ClearItems()
	{
		foreach (var item in _achieves)
		{
			Destroy(item.gameObject);
		}
		_achieves.Clear();

	}
}
