/*
 * A snake: its actors in order, head first.
 */
using System.Collections.Generic;
using UnityEngine;

public class Snake : MonoBehaviour
{
    public LinkedList<BaseActor> ActorsInSnake { get; } = new LinkedList<BaseActor>();

    public LinkedListNode<BaseActor> GetFirst()
    {
        return ActorsInSnake.First;
    }
}
