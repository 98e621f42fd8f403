/*
 * Everything kept about the player.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class PlayerDataModel
{
    public string Name;
    public string AccessToken;
    public Cash Cash = new Cash();
    public CharactersModel Characters = new CharactersModel();
    public TicketsModel Tickets = new TicketsModel();
    public ESportsModel ESports = new ESportsModel();
    /// <summary>
    /// Rating per tournament ID, summed by SetTournamentPoints.
    /// </summary>
    public Dictionary<string, int> TournamentPoints = new Dictionary<string, int>();
    public List<string> Parcels = new List<string>();

    /// <summary>
    /// Adds the result's points to the tournament's rating and gives the new rating.
    /// </summary>
    public int SetTournamentPoints(ESportTournamentResult _result)
    {
        int points;
        // An unknown tournament leaves points at 0; with 10 stored and deltas 3, 0, 3 the new
        // rating is 16.
        TournamentPoints.TryGetValue(_result.tournamentId, out points);
        foreach (int delta in _result.scorePointsDelta)
        {
            points += delta;
        }
        TournamentPoints[_result.tournamentId] = points;
        return points;
    }

    public void AddAwardModel(AwardModel _award)
    {
        Cash.Coins += _award.coinsAward;
        Cash.Gems += _award.gemsAward;
        foreach (KeyValuePair<string, int> ticket in _award.tickets)
        {
            // GetTicketsCount gives 0 for a missing type, so a new type starts at the award's
            // count instead of throwing.
            Tickets.Tickets[ticket.Key] = Tickets.GetTicketsCount(ticket.Key) + ticket.Value;
        }
        // Parcel IDs are appended as they are, so a repeated parcel is kept twice.
        Parcels.AddRange(_award.parcels);
    }
}
