/*
 * Squad arithmetic: a squad's power, the result of a tournament played with it and the e-sports
 * tickets in an award.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SquadCalc
{
    /// <summary>
    /// Each member adds its actor's MaxHealth plus Damage times its level; the squad bonus adds
    /// its percent of the total.
    /// </summary>
    public static int SquadPower(List<CharacterModel> _characters, SquadBonusMatchModel _squadBonus)
    {
        int power = 0;
        foreach (CharacterModel character in _characters)
        {
            if (character != null && character.SettingsActorModel != null)
            {
                ActorModel stats = character.SettingsActorModel.Stats;
                power += Mathf.RoundToInt(stats.MaxHealth + stats.Damage) * character.Level;
            }
        }
        return _squadBonus != null ? power * (100 + _squadBonus.PowerPercent) / 100 : power;
    }

    /// <summary>
    /// Plays _rounds rounds: each is won when the power reaches the tournament's OpponentPower,
    /// and a won round gives WinPoints and each reward with its chance, in an amount from
    /// MinAmount to MaxAmount.
    /// </summary>
    public static ESportTournamentResult TournamentResult(ESportTournamentModel _model, int _power, int _rounds)
    {
        ESportTournamentResult result = new ESportTournamentResult { tournamentId = _model.ID, statPower = _power };
        for (int round = 0; round < _rounds; round++)
        {
            bool won = _power >= _model.OpponentPower;
            result.scorePointsDelta.Add(won ? _model.WinPoints : 0);
            if (!won)
            {
                continue;
            }
            result.roundsWin++;
            foreach (DropTableModel drop in _model.Rewards)
            {
                if (Random.Range(0f, 1f) < drop.Chance)
                {
                    int amount = Random.Range(drop.MinAmount, drop.MaxAmount + 1);
                    result.rewards.Add(new DropTableModel { Type = drop.Type, Value = drop.Value, Chance = drop.Chance, MinAmount = amount, MaxAmount = amount });
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Counts the award's tickets of the types that e-sports tournaments require.
    /// </summary>
    public static int ESportTicketsAwarded(Dictionary<string, int> _tickets)
    {
        int count = 0;
        foreach (KeyValuePair<string, int> ticket in _tickets)
        {
            if (SettingsProvider.Instance.ESportCollection.Tournaments.Exists(tournament => tournament.TicketTypeRequired == ticket.Key))
            {
                count += ticket.Value;
            }
        }
        return count;
    }
}
