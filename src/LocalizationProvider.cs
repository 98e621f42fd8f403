/*
 * Looks up the localized strings kept in Resources/Localization.json. A key with no string gives
 * the key itself back.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public static class LocalizationProvider
{
    private static Dictionary<string, string> strings;

    public static string GetString(string _key)
    {
        if (strings == null)
        {
            strings = JsonConvert.DeserializeObject<Dictionary<string, string>>(Resources.Load<TextAsset>("Localization").text);
        }
        string value;
        return strings.TryGetValue(_key, out value) ? value : _key;
    }

    public static string GetString(StringKey _key)
    {
        return GetString(_key.ToString());
    }

    public static string GetString(StringKey _key, params object[] _args)
    {
        return string.Format(GetString(_key), _args);
    }
}
