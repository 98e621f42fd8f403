/*
 * Picks one of the player's characters: lists the characters that can be picked and the ones
 * already chosen; a tap on a listed character hands it to the caller.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ActorSelectPanel : BasePanel
{
    [SerializeField]
    private TextMeshProUGUI charactersLabel;
    [SerializeField]
    private TextMeshProUGUI selectedLabel;

    private Action<CharacterModel> onSelect;
    private List<CharacterModel> characters;
    private bool closeOnSelect;

    public void InitSelector(Action<CharacterModel> _onSelect, List<CharacterModel> _characters, List<CharacterModel> _selectedCharacters, bool _closeOnSelect)
    {
        onSelect = _onSelect;
        characters = _characters;
        closeOnSelect = _closeOnSelect;
        charactersLabel.text = string.Join("\n", _characters.ConvertAll(character => character.ID));
        selectedLabel.text = string.Join("\n", _selectedCharacters.ConvertAll(character => character.ID));
    }

    public void OnCharacterClick(int _index)
    {
        SoundsPlayer.Instance.OnButtonClick();
        if (closeOnSelect)
        {
            Close();
        }
        onSelect(characters[_index]);
    }
}
