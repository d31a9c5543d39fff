/*
 * Holds a fixed table of main and reflection colour pairs and hands them out by index or at
 * random. The random path tries to avoid indices it has already given out until
 * ClearRandomColorsList resets that record. The record is static and shared by every caller, so it
 * lasts across scenes until it is cleared.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Palette
{
    private static List<ReflectColor> ColorsForReflection;
    /// <summary>
    /// Indices given out by RndColor since the last clear; it grows by at most one per random
    /// request.
    /// </summary>
    private static List<int> _randomedColors;

    static Palette()
    {
        ColorsForReflection = new List<ReflectColor>();
        _randomedColors = new List<int>();
        ColorsForReflection.Add(new ReflectColor(new Color(0.3882353f, 0.3882353f, 0.3882353f), new Color(0.27058825f, 0.27058825f, 0.27058825f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.10980392f, 0.3882353f, 0.0f), new Color(0.0f, 0.27058825f, 0.27058825f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.02745098f, 0.34509805f, 0.34509805f), new Color(0.05490196f, 0.6313726f, 0.6313726f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.09411765f, 0.21960784f, 0.0f), new Color(1.0f, 1.0f, 1.0f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.17254902f, 0.6392157f, 0.6392157f), new Color(0.29411766f, 0.12156863f, 0.12156863f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.0f, 0.0f, 0.0f), new Color(0.16862746f, 0.16862746f, 0.16862746f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.0f, 0.0f, 0.0f), new Color(1.0f, 1.0f, 1.0f)));
        ColorsForReflection.Add(new ReflectColor(new Color(1.0f, 0.0f, 0.0f), new Color(0.42745098f, 0.32941177f, 0.34117648f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.0f, 0.0f, 1.0f), new Color(0.4627451f, 0.4627451f, 0.4627451f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.0f, 1.0f, 0.0f), new Color(0.4627451f, 0.4627451f, 0.4627451f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.0f, 0.0f, 0.0f), new Color(0.4627451f, 0.4627451f, 0.4627451f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.0f, 0.40784314f, 0.6784314f), new Color(0.4627451f, 0.4627451f, 0.4627451f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.26666668f, 0.44705883f, 0.16078432f), new Color(0.4627451f, 0.4627451f, 0.4627451f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.47058824f, 0.80784315f, 0.27450982f), new Color(0.4627451f, 0.4627451f, 0.4627451f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.12156863f, 0.047058824f, 0.2509804f), new Color(0.4627451f, 0.4627451f, 0.4627451f)));
        ColorsForReflection.Add(new ReflectColor(new Color(0.42745098f, 0.09803922f, 0.0f), new Color(0.4627451f, 0.4627451f, 0.4627451f)));
    }

    public static ReflectColor GetRandomReflectColor()
    {
        return ColorsForReflection[RndColor()];
    }

    public static ReflectColor GetColorByIndex(int index)
    {
        // Out-of-range indices, including negatives, fall back to the first entry instead of
        // throwing.
        if (index < 0 || index >= ColorsForReflection.Count)
            index = 0;
		return ColorsForReflection[index];
    }

    /// <summary>
    /// Call before a new round of random picks so that earlier picks no longer count as used.
    /// </summary>
    public static void ClearRandomColorsList()
    {
        _randomedColors.Clear();
    }

    /// <summary>
    /// Draws up to 20 times for an index not yet in the record, and records and returns the first
    /// fresh one. If all 20 draws hit used indices, which is certain once all 16 entries are used,
    /// an unrecorded random index is returned and repeats become possible.
    /// </summary>
    private static int RndColor()
    {
        int attemptCount = 20;

        for (int i = 0; i < attemptCount; i++)
        {
            int newIndex = Random.Range(0, ColorsForReflection.Count);

            if (!_randomedColors.Contains(newIndex))
            {
                _randomedColors.Add(newIndex);
                return newIndex;
            }
        }

        return Random.Range(0, ColorsForReflection.Count);
    }
}

/// <summary>
/// Immutable pair holding a main colour and its matching reflection colour.
/// </summary>
public class ReflectColor
{
    public readonly Color MainColor;
    public readonly Color ReflectionColor;

    public ReflectColor(Color main, Color reflection)
    {
        MainColor = main;
        ReflectionColor = reflection;
    }
}
