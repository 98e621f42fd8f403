using UnityEngine;
using Xunit;

public class SnakeAITests
{
    BaseActor head, player;

    AISnake Snake(Vector2 playerAt)
    {
        Engine.Clear();
        var main = new GameObject("player").AddComponent<Snake>();
        main.ActorsInSnake.AddLast(player = new BaseActor { WantedPosition = playerAt });
        var ai = Engine.WithFields(new GameObject("ai").AddComponent<AISnake>(), ("mainSnake", main));
        ai.ActorsInSnake.AddLast(head = new BaseActor { ForwardDirection = Vector2.right, Model = { MaxHealth = 10, CurrentHealth = 10, Speed = 4 } });
        ai.BlackBoard.AIDistanceToBecomeIDLE = 4;
        ai.BlackBoard.AIDistanceToBecomeAGGRESSIVE = 400;
        ai.BlackBoard.PersentageOfTotalHealthToBecomeRetreat = 0.5f;
        return ai;
    }

    // At speed 4, each frame of 1/8 s is half a tile: one call of the mood.
    static void HalfTiles(int count) => Engine.Steps(count, 0.125f);
    static IStateNode Mood(AISnake ai) => Engine.Field<IStateNode>(ai, "stateNode");

    [Fact]
    public void MoodsSwitchInTheCodesOrderAndSteer()
    {
        var ai = Snake(new Vector2(100, 0));
        HalfTiles(4);
        Assert.IsType<IdleStateNode>(Mood(ai));
        Assert.Equal(new Vector2(2, 0), head.CurrentPosition);

        // Within the aggressive distance: the next call switches, the one after steers; the cell
        // ahead of the head is then right above the player, so it turns down toward it.
        player.WantedPosition = head.CurrentPosition + new Vector2(2, -10);
        HalfTiles(1);
        Assert.IsType<AggressiveStateNode>(Mood(ai));
        HalfTiles(1);
        Assert.Equal(Vector2.down, head.ForwardDirection);

        head.Model.CurrentHealth = 4;
        HalfTiles(1);
        Assert.IsType<RetreatStateNode>(Mood(ai));
        HalfTiles(1);
        Assert.IsType<AggressiveStateNode>(Mood(ai));

        // Idle is checked before retreat, and retreat before aggressive.
        player.WantedPosition = head.CurrentPosition;
        HalfTiles(1);
        Assert.IsType<IdleStateNode>(Mood(ai));
        HalfTiles(1);
        Assert.IsType<RetreatStateNode>(Mood(ai));

        // Beyond the aggressive distance, a retreat turns away from the player.
        player.WantedPosition = head.CurrentPosition + new Vector2(40, -1.5f);
        HalfTiles(1);
        Assert.IsType<RetreatStateNode>(Mood(ai));
        Assert.Equal(Vector2.left, head.ForwardDirection);
    }

    [Fact]
    public void SnakeWithNoHealthAtAllDoesNotRetreat()
    {
        var ai = Snake(new Vector2(5, -5));
        head.Model.MaxHealth = head.Model.CurrentHealth = 0;
        HalfTiles(3);
        Assert.IsType<AggressiveStateNode>(Mood(ai));
    }

    [Fact]
    public void SnakeTurnsAsideFromAnObstacleAhead()
    {
        Snake(new Vector2(100, 100));
        Wall();
        HalfTiles(1);
        Assert.NotEqual(Vector2.right, head.ForwardDirection);
        HalfTiles(20);
        Assert.True(head.CurrentPosition.x <= 0.5f);

        // The player's snake has lost its head: an aggressive snake still turns aside, and then
        // retreats without failing.
        var ai = Snake(new Vector2(5, -5));
        HalfTiles(1);
        Assert.IsType<AggressiveStateNode>(Mood(ai));
        Engine.Field<Snake>(ai, "mainSnake").ActorsInSnake.Clear();
        Wall();
        HalfTiles(1);
        Assert.NotEqual(Vector2.right, head.ForwardDirection);
        head.Model.CurrentHealth = 4;
        HalfTiles(2);
        Assert.IsType<RetreatStateNode>(Mood(ai));
    }

    // Spans x 4 to 8 and y -1 to 4: across the head's path and the +25° ray, clear of -65°.
    static void Wall()
    {
        var wall = new GameObject("wall") { tag = "Obstacle" }.AddComponent<BoxCollider2D>();
        wall.transform.position = new Vector3(6, 1.5f, 0);
        wall.size = new Vector2(4, 5);
    }
}
