/*
 * One character the player owns: which actor of the settings it is, its level and whether it is
 * dead.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class CharacterModel
{
    public string ID;
    public int Level = 1;
    public bool Dead;

    [JsonIgnore]
    public SettingsActorModel SettingsActorModel
    {
        get { return SettingsProvider.Instance.FindActor(ID); }
    }

    public bool IsDead()
    {
        return Dead;
    }

    public void Resurrect()
    {
        Dead = false;
    }
}
