/*
 * Holds an ability's id, prefab id and list of effects, and looks up its display name from
 * localization with a key built from the id.
 */
using System;
using System.Collections.Generic;
[Serializable]
public class AbilityModel 
{
    public int ID;
    public string PrefabId;
    public List<AbilityEffectModel> effects;
    public AbilityModel()
    { }
    public AbilityModel(int _id, List<AbilityEffectModel> _effectsToSetup)
    {
        ID = _id;
        effects = _effectsToSetup;
    }

    public string Name
    {
        get
        {
            return LocalizationProvider.GetString(string.Format("{0}{1}", StringKey.ABILITY_NAME_, ID));
        }
    }
}
