/*
 * One character's place in the inventory: locked when empty, dead or alive. It follows its
 * character each frame and tells CharacterStateChanged when the state changes, whatever changed it.
 */
using System;
using UnityEngine;

public class ArenaCharacterView : MonoBehaviour
{
    public enum ArenaCharacterViewState
    {
        Locked,
        Dead,
        Alive
    }

    public event Action<ArenaCharacterViewState> CharacterStateChanged;

    private CharacterModel character;
    private ArenaCharacterViewState state;

    public CharacterModel Character
    {
        get { return character; }
    }

    public void Init(CharacterModel _character)
    {
        character = _character;
        state = GetState();
    }

    private void Update()
    {
        ArenaCharacterViewState newState = GetState();
        if (newState != state)
        {
            state = newState;
            if (CharacterStateChanged != null)
            {
                CharacterStateChanged(state);
            }
        }
    }

    private ArenaCharacterViewState GetState()
    {
        if (character == null)
        {
            return ArenaCharacterViewState.Locked;
        }
        return character.IsDead() ? ArenaCharacterViewState.Dead : ArenaCharacterViewState.Alive;
    }

    public void OnCharacterClick()
    {
        if (character != null)
        {
            ScreenController.Instance.Show<SelectCharacterPanel>(false).Init(character);
        }
    }
}
