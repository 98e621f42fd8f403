/*
 * The characters the player owns.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CharactersModel
{
    public List<CharacterModel> Characters = new List<CharacterModel>();
}
