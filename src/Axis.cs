/// <summary>
/// Selects between the horizontal and vertical input axis.
/// </summary>
public enum Axis
{
    Horizontal,
    Vertical
}
