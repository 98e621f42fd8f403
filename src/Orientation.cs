/// <summary>
/// A screen orientation: taller than wide, or wider than tall.
/// </summary>
public enum Orientation
{
    Portrait,
    Landscape
}
