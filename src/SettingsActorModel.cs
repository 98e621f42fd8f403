/*
 * An actor as the settings describe it: its id, stats and abilities.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SettingsActorModel
{
    public string ID;
    public ActorModel Stats;
    public List<int> Abilities = new List<int>();
}
