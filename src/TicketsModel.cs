/*
 * The player's tickets, counted by ticket type.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class TicketsModel
{
    public Dictionary<string, int> Tickets = new Dictionary<string, int>();

    public int GetTicketsCount(string _type)
    {
        int count;
        return Tickets.TryGetValue(_type, out count) ? count : 0;
    }
}
