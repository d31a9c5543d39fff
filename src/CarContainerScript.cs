/*
 * Shows one car prefab at this object's pose, chosen on Start from the profile's equipped car slot
 * unless _dontSetOnStart is set, and swaps it whenever SetCar is called.
 */
using UnityEngine;

public class CarContainerScript : MonoBehaviour
{
    public GameObject[] CarPrefs;

    [SerializeField]
    private bool _dontSetOnStart;

    private GameObject _currentCar;



    private void Start()
    {
        if (_dontSetOnStart)
        {
            return;
        }

        int carIndex = PlayerProfiler.GetEquipedItem(0);

        // An equipped index outside CarPrefs, such as a negative one, falls back to the first car.
        if (carIndex < 0 || carIndex >= CarPrefs.Length)
        {
            carIndex = 0;
        }

        SetCar(carIndex);
    }


    /// <summary>
    /// index is not range-checked here; the old car is destroyed first and the new one is parented
    /// while keeping its world pose.
    /// </summary>
    public GameObject SetCar(int index)
    {
        if (_currentCar)
        {
            Destroy(_currentCar);
        }

        _currentCar = Instantiate(CarPrefs[index], transform.position, transform.rotation) as GameObject;

        _currentCar.transform.SetParent(transform, true);

        return _currentCar;
    }
}
