/*
 * The player's record of one tournament: the squad (actor ids) and squad bonus last chosen for
 * it, and, while it runs, how many rounds it plays and when it ends (endsAt, 0 when not running).
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ESportsRecord
{
    public string ID;
    public long endsAt;
    public int rounds;
    public List<string> characters = new List<string>();
    public string selectedSquadBonusMatchId;
    public SquadBonusMatchModel squadBonus;

    /// <summary>
    /// The player's characters in the squad's order; one the player no longer has is null.
    /// </summary>
    public List<CharacterModel> GetAcotorsModels()
    {
        List<CharacterModel> models = new List<CharacterModel>();
        foreach (string id in characters)
        {
            models.Add(PlayerData.Instance.DataModel.Characters.Characters.Find(character => character.ID == id));
        }
        return models;
    }
}
