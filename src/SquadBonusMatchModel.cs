/*
 * A squad bonus from the settings: a squad holding all of its actors gets PowerPercent more power
 * in e-sports tournaments.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SquadBonusMatchModel
{
    public string ID;
    public List<string> Actors = new List<string>();
    public int PowerPercent;
}
