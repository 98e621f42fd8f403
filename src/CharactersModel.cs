/*
 * The characters the player owns.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Both lookups scan Characters in order. GetCharacterById returns the first character with that
/// id, or null when none matches.
/// </summary>
[Serializable]
public class CharactersModel
{
    public List<CharacterModel> Characters = new List<CharacterModel>();

    public CharacterModel GetCharacterById(string _id)
    {
        return Characters.Find(character => character.ID == _id);
    }

    public bool HasCharacterMoreThanLevel1()
    {
        return Characters.Exists(character => character.Level > 1);
    }
}
