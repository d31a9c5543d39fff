/*
 * Static store for virtual input that on-screen buttons write and other code reads. Two registered
 * axes hold floats clamped to -1..1 and two buttons hold bools, each found by name with LINQ;
 * setting Boost also notifies GameManager.
 */
using UnityEngine;
using System.Linq;

public static class InputManager
{
    private static AxisValue[] AxisArray;

    /// <summary>
    /// The static constructor fills both arrays before the first member access, ButtonsArray
    /// included though it is declared further down.
    /// </summary>
    static InputManager()
    {
        AxisArray = new AxisValue[]
        {
            new AxisValue(Axis.Horizontal), 
            new AxisValue(Axis.Vertical)
        };

        ButtonsArray = new MIButtonValue[]
        {
            new MIButtonValue(MIButton.Handbrake),
            new MIButtonValue(MIButton.Boost)
        };
    }

    public static float GetAxis(Axis axisName)
    {
        // Only Horizontal and Vertical are registered; any other name gets null from
        // FirstOrDefault and the read throws.
        AxisValue axis = AxisArray.FirstOrDefault(a => a.AxisName == axisName);

        return axis.Value;
    }

    public static void SetAxis(Axis axisName, float axisValue)
    {
        AxisValue axis = AxisArray.FirstOrDefault(a => a.AxisName == axisName);

        axis.SetValue(axisValue);
    }

    private static MIButtonValue[] ButtonsArray;

    public static bool GetButton(MIButton buttonName)
    {
        MIButtonValue curMibutton = ButtonsArray.FirstOrDefault(b => b.ButtonName == buttonName);

        return curMibutton.Value;
    }

    public static void SetButton(MIButton buttonName, bool buttonValue)
    {
        MIButtonValue curMibutton = ButtonsArray.FirstOrDefault(b => b.ButtonName == buttonName);

        curMibutton.SetValue(buttonValue);

        if (buttonName == MIButton.Boost)
        {
            // Needs GameManager.Instance, so Boost can only be set where a GameManager exists.
            GameManager.Instance.OnNitro(buttonValue);
        }
    }
}

public class MIButtonValue
{
    public readonly MIButton ButtonName;

    private bool _value;


    public MIButtonValue(MIButton buttonName)
    {
        ButtonName = buttonName;

        _value = false;
    }

    public bool Value
    {
        get { return _value; }
    }

    public void SetValue(bool buttonValue)
    {
        _value = buttonValue;
    }
}

public class AxisValue
{
    public readonly Axis AxisName;

    private float _value;

    public AxisValue(Axis axisName)
    {
        AxisName = axisName;
        _value = 0.0f;
    }

    public float Value
    {
        get { return _value; }
    }

    public void SetValue(float axisValue)
    {
        // Out-of-range input is clamped, e.g. 2.5 is stored as 1 and -3 as -1.
        _value = Mathf.Clamp(axisValue, -1.0f, 1.0f);
    }
}
