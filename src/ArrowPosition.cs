/*
 * Where the tutorial overlay's arrow stands next to its target.
 */
public enum ArrowPosition
{
    Top,
    Bottom,
    Left,
    Right,
    CenterTop
}
