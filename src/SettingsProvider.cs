/*
 * The game's settings, parsed section by section from Resources/Settings.json or from the
 * server's title data, which holds the same sections.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class SettingsProvider
{
    private static SettingsProvider instance;

    /// <summary>
    /// Made on the first read; every settings property stays null until Load or its Parse method
    /// runs.
    /// </summary>
    public static SettingsProvider Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SettingsProvider();
            }
            return instance;
        }
    }

    public Dictionary<int, AbilityModel> Abilities { get; private set; }
    public Dictionary<string, SettingsActorModel> Actors { get; private set; }
    public List<SquadModel> Squads { get; private set; }
    public List<DifficultyModel> Difficulties { get; private set; }
    public ESportCollectionModel ESportCollection { get; private set; }
    public SquadsBonusModel SquadsBonus { get; private set; }

    /// <summary>
    /// Each section is turned back into JSON text so the same Parse methods can also take a section
    /// from the server's title data.
    /// </summary>
    public void Load()
    {
        JObject sections = JObject.Parse(Resources.Load<TextAsset>("Settings").text);
        // A missing section makes its indexer null and ToString throw, so the sections after it
        // are not parsed.
        ParseAbilities(sections["abilities"].ToString());
        ParseActors(sections["actors"].ToString());
        ParseSquads(sections["squads"].ToString());
        ParseDifficulties(sections["difficulties"].ToString());
        ParseESports(sections["esports"].ToString());
        ParseSquadsBonus(sections["squadBonuses"].ToString());
    }

    /// <summary>
    /// Each Parse method sets only its own property, so one section can be reparsed without
    /// touching the others.
    /// </summary>
    public void ParseAbilities(string _json)
    {
        // The dictionary is filled first and assigned last, so a throw while deserializing keeps
        // the previous Abilities.
        Dictionary<int, AbilityModel> abilities = new Dictionary<int, AbilityModel>();
        foreach (AbilityModel ability in JsonConvert.DeserializeObject<List<AbilityModel>>(_json))
        {
            // A repeated ID keeps the last ability listed.
            abilities[ability.ID] = ability;
        }
        Abilities = abilities;
    }

    public void ParseActors(string _json)
    {
        Dictionary<string, SettingsActorModel> actors = new Dictionary<string, SettingsActorModel>();
        foreach (SettingsActorModel actor in JsonConvert.DeserializeObject<List<SettingsActorModel>>(_json))
        {
            // As with abilities, a repeated ID keeps the last actor; a null ID makes the indexer
            // throw.
            actors[actor.ID] = actor;
        }
        Actors = actors;
    }

    public void ParseSquads(string _json)
    {
        Squads = JsonConvert.DeserializeObject<List<SquadModel>>(_json);
    }

    public void ParseDifficulties(string _json)
    {
        Difficulties = JsonConvert.DeserializeObject<List<DifficultyModel>>(_json);
    }

    public void ParseESports(string _json)
    {
        // Tournaments is the list SquadCalc.ESportTicketsAwarded searches for required ticket
        // types.
        ESportCollection = new ESportCollectionModel { Tournaments = JsonConvert.DeserializeObject<List<ESportTournamentModel>>(_json) };
    }

    public void ParseSquadsBonus(string _json)
    {
        SquadsBonus = new SquadsBonusModel { Bonuses = JsonConvert.DeserializeObject<List<SquadBonusMatchModel>>(_json) };
    }

    public SettingsActorModel FindActor(string _id)
    {
        SettingsActorModel actor;
        // Null when the actors are not parsed yet, when _id is null or when no actor has that ID.
        return Actors != null && _id != null && Actors.TryGetValue(_id, out actor) ? actor : null;
    }
}
