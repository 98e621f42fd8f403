/// <summary>
/// A mood of the AI snake, asked by the snake each time its head passes half a tile.
/// </summary>
public interface IStateNode
{
    bool HalfTileDistancePassedReturnTrueIfCanNotContinue();
}
