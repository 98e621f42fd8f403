/*
 * Debug panel that shows the current account's name, access token and coin count. Its reload
 * button, when logged in, fetches PlayFab title data and re-parses four settings sections into
 * SettingsProvider, reporting progress in a text label. UpdateUI runs on Start, on Show and after
 * a reload.
 */
using UnityEngine;
using PlayFab;
using System.Collections.Generic;
using TMPro;
using PlayFab.ClientModels;

public class HUDPanel : BasePanel
{
    [SerializeField]
    private TextMeshProUGUI infoLabel;
    [SerializeField]
    private TextMeshProUGUI accountName;
    [SerializeField]
    private TextMeshProUGUI accountToken;
    [SerializeField]
    private TextMeshProUGUI coinsCountText;

	protected override void Awake()
	{
		base.Awake();
		// The panel is marked as a popup right after base setup.
		isPopup = true;
	}
	private void Start()
    {
		UpdateUI ();
    }

	/// <summary>
	/// The override has no body, so the input close action leaves this panel open.
	/// </summary>
	public override void CloseByInputButton ()
	{
	}

	public override void Show ()
	{
		base.Show ();
		UpdateUI ();
	}

    public void OnReloadDataButton()
    {
        if (AccountManager.UserLogedIn)
        {
            ReloadSettings();
        }
        else
        {
            infoLabel.text = "login failed";
        }

    }

    public void UpdateUI()
    {
        // Nothing is shown until player data exists.
        if (PlayerData.Instance.DataModel != null)
        {
            accountName.text = PlayerData.Instance.DataModel.Name;
            accountToken.text = PlayerData.Instance.DataModel.AccessToken;
            coinsCountText.text = "Coins:" + PlayerData.Instance.DataModel.Cash.Coins.ToString();
        }
    }

    private void ReloadSettings()
    {
        infoLabel.text = "parsing:\n";
        AccountManager.ClientGetTitleData(result =>
        {

            // Only the abilities, actors, squads and difficulties keys are parsed. Each has its
            // own try block, so one parse failure is reported and the other sections still load.
            foreach (KeyValuePair<string, string> item in result.Data)
            {
                if (item.Key.Equals("abilities"))
                {
                    try
                    {
                        SettingsProvider.Instance.ParseAbilities(item.Value);
                    }
                    catch (System.Exception e)
                    {
                        infoLabel.text += "failed to parse abilities\n" + e.Message + " \n";
                    }

                }

                if (item.Key.Equals("actors"))
                {
                    try
                    {
                        SettingsProvider.Instance.ParseActors(item.Value);
                    }
                    catch (System.Exception e)
                    {
                        infoLabel.text += "failed to parse actors \n" + e.Message + " \n";
                    }

                }

                if (item.Key.Equals("squads"))
                {
                    try
                    {
                        SettingsProvider.Instance.ParseSquads(item.Value);
                    }
                    catch (System.Exception e)
                    {
                        infoLabel.text += "failed to parse squads\n" + e.Message + " \n";
                    }
                }

                if (item.Key.Equals("difficulties"))
                {
                    try
                    {
                        SettingsProvider.Instance.ParseDifficulties(item.Value);
                    }
                    catch (System.Exception e)
                    {
                        infoLabel.text += "failed to parse difficulties\n" + e.Message + " \n";
                    }
                }
            }
            // DONE is appended even when some sections failed. Their error messages stay above it
            // in the label.
            infoLabel.text += "DONE!\n";
            UpdateUI();
        },
            error =>
            {
                infoLabel.text = "failed to get setitngs " + error;
            });

    }
}
