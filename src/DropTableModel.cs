/*
 * One possible reward: its type (Coins, Gems, Ticket or Container), its value (the amount for
 * coins and gems, the id for tickets and containers), the chance it drops and how many drop.
 */
using System;

[Serializable]
public class DropTableModel
{
    public string Type;
    public string Value;
    public float Chance;
    public int MinAmount;
    public int MaxAmount;
}
