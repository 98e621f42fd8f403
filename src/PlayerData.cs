/*
 * Holds the player's data and keeps it through PlayerPrefs. A new player starts from
 * Resources/NewPlayer.json.
 */
using Newtonsoft.Json;
using UnityEngine;

public class PlayerData
{
    private const string PLAYER_DATA_KEY = "player_data";
    /// <summary>
    /// Made on the first read of Instance; DataModel stays null until Load runs.
    /// </summary>
    private static PlayerData instance;

    public static PlayerData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerData();
            }
            return instance;
        }
    }

    public PlayerDataModel DataModel { get; private set; }

    public void Load()
    {
        // GetString returns the null default only when the key was never saved, so a first run
        // falls back to the NewPlayer.json text.
        string json = PlayerPrefs.GetString(PLAYER_DATA_KEY, null) ?? Resources.Load<TextAsset>("NewPlayer").text;
        DataModel = JsonConvert.DeserializeObject<PlayerDataModel>(json);
    }

    public void SaveLocal()
    {
        PlayerPrefs.SetString(PLAYER_DATA_KEY, JsonConvert.SerializeObject(DataModel));
    }

    public void SaveAll()
    {
        SaveLocal();
        // SaveLocal only sets the PlayerPrefs value; Save is what writes it to disk.
        PlayerPrefs.Save();
    }
}
