/*
 * Builds a car's spoiler set from a Resources prefab chosen by body type, attaches it under the
 * configured parent at a set pose, and shows at most one spoiler at a time. Each child of the
 * prefab is one spoiler. Their renderers take the car material once SetCarMaterial supplies it.
 */
using UnityEngine;

public class SpoilerScript : MonoBehaviour
{
    [SerializeField] private SpoilerType _type;
    [SerializeField] private Vector3 _localPosition;
    [SerializeField] private Vector3 _eulerRotation;
    [SerializeField] private Transform _parentObject;
	[SerializeField] private bool _randomSpoiler;

    private GameObject _spoilersSedan;
    private GameObject _spoilersHatch;

    private Material _carMaterial;

    private GameObject _spoilersHub;
    private GameObject[] _spoilers;
    private MeshRenderer[] _spoilerMeshes;

	public int SpoilersCount
	{
		get
		{
			return _spoilers.Length;
		}
	}

    private void Awake()
    {
        _spoilersSedan = Resources.Load("Spoilers") as GameObject;
        _spoilersHatch = Resources.Load("Spoilers_hatch") as GameObject;

        // Any type other than Sedan uses the hatch prefab.
        if (_type == SpoilerType.Sedan)
        {
            _spoilersHub = Instantiate(_spoilersSedan);
        }
        else
        {
            _spoilersHub = Instantiate(_spoilersHatch);
        }

        Transform hubTransform = _spoilersHub.transform;
        hubTransform.SetParent(_parentObject, false);
        hubTransform.localPosition = _localPosition;
        hubTransform.localEulerAngles = _eulerRotation;

        int spoilersCount = hubTransform.childCount;
        _spoilers = new GameObject[spoilersCount];
        _spoilerMeshes = new MeshRenderer[spoilersCount];
        for (int i = 0; i < spoilersCount; i++)
        {
            _spoilers[i] = hubTransform.GetChild(i).gameObject;
            _spoilerMeshes[i] = _spoilers[i].GetComponent<MeshRenderer>();
        }
    }

    private void Start()
    {
        SetSpoilerMaterials();

		if(_randomSpoiler)
		{
			// The range is -3n to n-1, and any negative value hides all spoilers. With 4 spoilers,
			// 12 of the 16 values show none, so about three in four random cars have no spoiler.
			ShowSpoiler(Random.Range(-3 * _spoilers.Length, _spoilers.Length));
		}
		else
		{
			ShowSpoiler(PlayerProfiler.GetEquipedSpoiler(PlayerProfiler.GetEquipedItem(0)));
		}
    }

    public void SetCarMaterial(Material mat)
    {
        _carMaterial = mat;
        SetSpoilerMaterials();
    }

    private void SetSpoilerMaterials()
    {
        // Called from both Start and SetCarMaterial, so a material given before or after Start
        // still reaches the spoilers.
        if (!_carMaterial)
        {
            return;
        }

        foreach (MeshRenderer item in _spoilerMeshes)
        {
            item.material = _carMaterial;
        }
    }

    public void ShowSpoiler(int spoilerIndex)
    {
        foreach (GameObject item in _spoilers)
        {
            item.SetActive(false);
        }

        // All spoilers are hidden first, so any out-of-range index, such as -1, leaves none shown.
        if (spoilerIndex < 0 || spoilerIndex >= _spoilers.Length)
        {
            return;
        }

        _spoilers[spoilerIndex].SetActive(true);
    }
}
