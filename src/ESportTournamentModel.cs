/*
 * An e-sports tournament from the settings: the tickets a launch costs, how long a round lasts,
 * the speedup price per started minute (SpeedupMask), and its rules: a round is won by a squad at
 * least as strong as OpponentPower and gives WinPoints and a roll of the Rewards.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ESportTournamentModel
{
    public string ID;
    public string TicketTypeRequired;
    public int TicketCountRequiredPerLanch;
    public int DurationOfOneRoundSec;
    public Cash SpeedupMask = new Cash();
    public int OpponentPower;
    public int WinPoints;
    public List<DropTableModel> Rewards = new List<DropTableModel>();
}
