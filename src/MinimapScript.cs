/*
 * Places UI pointers on a minimap for the player's car and for registered AI cars. It scales each
 * car's world x and z by the track mesh's bounds size and then by the map image's rect size. Awake
 * caches both sizes once. SetPlayerCar must be called before the first Update, because the player
 * pointer reads that transform every frame. PointersAi needs at least as many entries as cars
 * added with AddAiCar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MinimapScript : MonoBehaviour
{
    public static MinimapScript Instance;

    public RectTransform PointerPlayer;
    public RectTransform[] PointersAi;
    public RectTransform MapImage;
    private Image _mapImage;
    private float _mapWidth;
    private float _mapHeight;
    private Transform _playerCar;
    private List<Transform> _aiCars = new List<Transform>();

    public MeshRenderer TrackMesh;
    private float _trackWidth;
    private float _trackHeight;

    private void Awake()
    {
        Instance = this;
        _mapImage = MapImage.GetComponent<Image>();
        _mapWidth = MapImage.rect.width;
        _mapHeight = MapImage.rect.height;

        _trackWidth = TrackMesh.bounds.size.x;
        _trackHeight = TrackMesh.bounds.size.z;
    }

    private void Start()
    {
    }

    public void SetPlayerCar(Transform playerCar)
    {
        _playerCar = playerCar;
    }

    public void AddAiCar(Transform aiCar)
    {
        _aiCars.Add(aiCar);
    }

	private void Update ()
	{
	    SetPlayerPointer();
        SetAiPointers();
	}

    private void SetPlayerPointer()
    {
        var relativePosition = CalculateRelativePosition(_playerCar.position);
        SetUiItemPosition(PointerPlayer, relativePosition);
    }

    private void SetAiPointers()
    {
        // AI car i is drawn with PointersAi[i], so the two lists line up by the order cars were
        // added.
        for(int i = 0; i < _aiCars.Count; i++)
            SetUiItemPosition(PointersAi[i], CalculateRelativePosition(_aiCars[i].position));
    }

    /// <summary>
    /// The mapping is linear through the world origin, so world (0,0) lands on the pointer's
    /// anchor. For example, with a track 200 wide, a car at x 50 gives 0.25, which becomes 100 on a
    /// 400-wide map.
    /// </summary>
    private Vector2 CalculateRelativePosition(Vector3 globalPosition)
    {
        var x = globalPosition.x / (_trackWidth);
        var y = globalPosition.z / _trackHeight;
        return new Vector2(x, y);
    }

    private void SetUiItemPosition(RectTransform item, Vector2 relativePosition)
    {
        item.anchoredPosition = new Vector2(relativePosition.x * _mapWidth,relativePosition.y * _mapHeight);
    }

    /// <summary>
    /// Turns world yaw into UI z rotation with the sign flipped, so clockwise turns in the world
    /// show as clockwise on the map.
    /// </summary>
    private void SetUiItemRotation(RectTransform mapItem, Transform gameItem)
    {
        var rot = mapItem.rotation.eulerAngles;
        rot.z = -gameItem.rotation.eulerAngles.y;
        mapItem.rotation = Quaternion.Euler(rot);
    }
}
