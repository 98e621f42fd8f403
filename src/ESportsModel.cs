/*
 * The player's e-sports tournaments: the chosen squads, the running tournaments, and their start,
 * speedup and completion, which spend the tickets or cash and give the result.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ESportsModel
{
    public List<ESportsRecord> EsportsRecords = new List<ESportsRecord>();

    /// <summary>
    /// Drops from a tournament's chosen squad, while it is not running, the characters that are
    /// now used by a running tournament.
    /// </summary>
    public void ResetSelectedCharacters(string _tournamentId)
    {
        ESportsRecord record = FindRecord(_tournamentId);
        if (record != null && record.endsAt == 0)
        {
            List<string> used = GetUsedCharacters();
            record.characters.RemoveAll(used.Contains);
        }
    }

    /// <summary>
    /// Actor ids of the characters in running tournaments.
    /// </summary>
    public List<string> GetUsedCharacters()
    {
        List<string> used = new List<string>();
        foreach (ESportsRecord record in EsportsRecords)
        {
            if (record.endsAt != 0)
            {
                used.AddRange(record.characters);
            }
        }
        return used;
    }

    /// <summary>
    /// Actor ids of the characters chosen for any tournament, leaving out the given one when
    /// _exceptTournament is set.
    /// </summary>
    public List<string> GetSelectedCharacters(bool _exceptTournament, string _tournamentId)
    {
        List<string> selected = new List<string>();
        foreach (ESportsRecord record in EsportsRecords)
        {
            if (!_exceptTournament || record.ID != _tournamentId)
            {
                selected.AddRange(record.characters);
            }
        }
        return selected;
    }

    public void SaveTournamentPlayers(ESportTournamentModel _model, List<CharacterModel> _characters, string _squadBonusMatchId, SquadBonusMatchModel _squadBonus)
    {
        ESportsRecord record = FindRecord(_model.ID);
        if (record == null)
        {
            record = new ESportsRecord { ID = _model.ID };
            EsportsRecords.Add(record);
        }
        record.characters = new List<string>();
        foreach (CharacterModel character in _characters)
        {
            if (character != null)
            {
                record.characters.Add(character.ID);
            }
        }
        record.selectedSquadBonusMatchId = _squadBonusMatchId;
        record.squadBonus = _squadBonus;
    }

    /// <summary>
    /// Saves the squad, spends one launch's tickets and sets the end after _rounds rounds.
    /// </summary>
    public void StartTournament(ESportTournamentModel _model, int _rounds, List<CharacterModel> _characters, string _squadBonusMatchId, SquadBonusMatchModel _squadBonus)
    {
        SaveTournamentPlayers(_model, _characters, _squadBonusMatchId, _squadBonus);
        ESportsRecord record = FindRecord(_model.ID);
        record.rounds = _rounds;
        record.endsAt = TimeUtil.TimeToLong(TimeUtil.UtcNow.AddSeconds(_model.DurationOfOneRoundSec * _rounds));
        TicketsModel tickets = PlayerData.Instance.DataModel.Tickets;
        tickets.Tickets[_model.TicketTypeRequired] = tickets.GetTicketsCount(_model.TicketTypeRequired) - _model.TicketCountRequiredPerLanch;
    }

    /// <summary>
    /// Ends a running tournament at once for the given cash. Null when it is not running or the
    /// player lacks the cash.
    /// </summary>
    public ESportTournamentResult SpeedupTournament(string _tournamentId, Cash _price)
    {
        ESportsRecord record = FindRecord(_tournamentId);
        if (record == null || record.endsAt == 0 || !InventoryManager.HasCash(_price))
        {
            return null;
        }
        PlayerData.Instance.DataModel.Cash -= _price;
        return Complite(record);
    }

    /// <summary>
    /// Ends a tournament whose time is over. Null when none has ended.
    /// </summary>
    public ESportTournamentResult CompliteTournament(string _tournamentId)
    {
        ESportsRecord record = FindRecord(_tournamentId);
        if (record == null || record.endsAt == 0 || TimeUtil.LongToTime(record.endsAt) > TimeUtil.UtcNow)
        {
            return null;
        }
        return Complite(record);
    }

    private ESportTournamentResult Complite(ESportsRecord _record)
    {
        ESportTournamentModel model = SettingsProvider.Instance.ESportCollection.FindESportTournamentModel(_record.ID);
        int power = SquadCalc.SquadPower(_record.GetAcotorsModels(), _record.squadBonus);
        _record.endsAt = 0;
        return SquadCalc.TournamentResult(model, power, _record.rounds);
    }

    private ESportsRecord FindRecord(string _tournamentId)
    {
        return EsportsRecords.Find(record => record.ID == _tournamentId);
    }
}
