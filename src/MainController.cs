/*
 * Starts the Main scene: loads the settings and the player's data, logs in, shows the city map
 * and resumes a saved tutorial. It also opens the confirm popups for everyone else.
 */
using UnityEngine;

public class MainController : MonoBehaviour
{
    public static MainController Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        SettingsProvider.Instance.Load();
        PlayerData.Instance.Load();
        AccountManager.Login();
        ScreenController.Instance.Show<CityMapPanel>(false);
        TutorialManager.ResumeTutorial();
    }

    public static ConfirmPopupPanel ShowConfirmPopup(StringKey _title, StringKey _description)
    {
        return ShowConfirmPopup(LocalizationProvider.GetString(_title), LocalizationProvider.GetString(_description));
    }

    public static ConfirmPopupPanel ShowConfirmPopup(string _title, string _description, Callbacks.EmptyCallback _actionOk = null, string _titleOk = null, Callbacks.EmptyCallback _actionCancel = null, string _titleCancel = null)
    {
        ConfirmPopupPanel popup = ScreenController.Instance.Show<ConfirmPopupPanel>(false).Init(_title, _description);
        popup.AddOkAction(_actionOk, _titleOk);
        if (_actionCancel != null)
        {
            popup.AddCancelAction(_actionCancel, _titleCancel);
        }
        return popup;
    }
}
