/*
 * An enemy squad from the settings: the actors it is made of.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SquadModel
{
    public string ID;
    public List<string> Actors = new List<string>();
}
