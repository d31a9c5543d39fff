/*
 * Paints one material slot of a car mesh with a palette color, random or from the profile's
 * equipped color, and passes the painted material to a SpoilerScript on the same object. Awake
 * builds the material and Start hands it on; SetColor repeats the work for a chosen palette index.
 */
using UnityEngine;

public class CarPainterScript : MonoBehaviour
{
    public MeshRenderer MeshToBePainted;
    public bool RandomColor;

    private int _matIndex;
    private SpoilerScript _spoiler;

    private Material _paintedMaterial;

    private void Awake()
    {
        _spoiler = GetComponent<SpoilerScript>();

        // Renderer.materials returns a copy of the array, so the edited array has to be assigned
        // back below.
        Material[] mats = MeshToBePainted.materials;

        // Ends on the last material whose name lacks "body"; if every name contains it, _matIndex
        // stays 0.
        for (int i = 0; i < mats.Length; i++)
        {
            if (mats[i].name.Contains("body"))
            {
                continue;
            }
            _matIndex = i;
        }

        // A new Material copied from the slot's one, so the color change touches only this
        // renderer.
        Material newMat = new Material(mats[_matIndex]);

        ReflectColor reflectColor = RandomColor ? Palette.GetRandomReflectColor() : Palette.GetColorByIndex(PlayerProfiler.GetEquipedItem(1));

        newMat.color = reflectColor.MainColor;
        // _ReflectColor is a shader property set alongside the main color.
        newMat.SetColor("_ReflectColor", reflectColor.ReflectionColor);

        mats[_matIndex] = newMat;

        MeshToBePainted.materials = mats;

        _paintedMaterial = newMat;
    }

    private void Start()
    {
        if (_spoiler)
        {
            _spoiler.SetCarMaterial(_paintedMaterial);
        }
    }

    public void SetColor(int index)
    {
        _spoiler = GetComponent<SpoilerScript>();

        Material[] mats = MeshToBePainted.materials;

        for (int i = 0; i < mats.Length; i++)
        {
            if (mats[i].name.Contains("body"))
            {
                continue;
            }
            _matIndex = i;
        }

        Material newMat = new Material(mats[_matIndex]);

        ReflectColor reflectColor = Palette.GetColorByIndex(index);

        newMat.color = reflectColor.MainColor;
        newMat.SetColor("_ReflectColor", reflectColor.ReflectionColor);

        // Destroying the replaced instance keeps repeated calls from piling up materials.
        Destroy(mats[_matIndex]);
        mats[_matIndex] = newMat;

        MeshToBePainted.materials = mats;

        if (_spoiler)
        {
            _spoiler.SetCarMaterial(newMat);
        }
    }
}
