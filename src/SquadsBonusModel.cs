/*
 * The squad bonuses of the settings, and which of them a squad earns.
 */
using System.Collections.Generic;

public class SquadsBonusModel
{
    public List<SquadBonusMatchModel> Bonuses = new List<SquadBonusMatchModel>();

    public List<SquadBonusMatchModel> FindAllCompatibleBonusForSquad(List<CharacterModel> _characters)
    {
        List<string> squad = new List<string>();
        foreach (CharacterModel character in _characters)
        {
            if (character != null)
            {
                squad.Add(character.ID);
            }
        }
        return Bonuses.FindAll(bonus => bonus.Actors.TrueForAll(squad.Contains));
    }
}
