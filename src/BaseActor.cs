/*
 * One actor of a snake: where it is, where it faces, the spot it heads for, and its stats.
 */
using UnityEngine;

public class BaseActor
{
    public Vector2 CurrentPosition;
    public Vector2 ForwardDirection;
    public Vector2 WantedPosition;
    public ActorModel Model = new ActorModel();
}
