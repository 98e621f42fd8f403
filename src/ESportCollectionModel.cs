/*
 * The e-sports tournaments of the settings.
 */
using System.Collections.Generic;

/// <summary>
/// FindESportTournamentModel returns the first tournament whose ID matches, or null when none does.
/// </summary>
public class ESportCollectionModel
{
    public List<ESportTournamentModel> Tournaments = new List<ESportTournamentModel>();

    public ESportTournamentModel FindESportTournamentModel(string _id)
    {
        return Tournaments.Find(tournament => tournament.ID == _id);
    }
}
