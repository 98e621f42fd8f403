/*
 * Logs the player in to PlayFab and asks it for the title data. A failed call is logged and left
 * to its caller.
 */
using System;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Login copies the PlayFab session ticket into the player's data and saves it locally. Failures
/// from both calls go through ProcessError, which logs them at error level and then runs an
/// optional callback. UserLogedIn holds the result of the latest login attempt.
/// </summary>
public static class AccountManager
{
    /// <summary>
    /// Only the login callbacks set this: true after a success, false after a failure. It stays
    /// false until one of them has run.
    /// </summary>
    public static bool UserLogedIn { get; private set; }

    public static void Login()
    {
        // The player's name is the custom id. CreateAccount makes PlayFab create an account for an
        // id it has not seen, so a first login takes the same path as a later one.
        LoginWithCustomIDRequest request = new LoginWithCustomIDRequest
        {
            CustomId = PlayerData.Instance.DataModel.Name,
            CreateAccount = true
        };
        PlayFabClientAPI.LoginWithCustomID(request, result =>
        {
            UserLogedIn = true;
            PlayerData.Instance.DataModel.AccessToken = result.SessionTicket;
            PlayerData.Instance.SaveLocal();
            Logger.Log(LogMode.Normal, LoggerLogType.Playfab, "logged in ", result.PlayFabId);
        }, error =>
        {
            UserLogedIn = false;
            ProcessError(error, "login failed", null);
        });
    }

    public static void ClientGetTitleData(Action<GetTitleDataResult> _onSuccess, Action<PlayFabError> _onError)
    {
        // Success goes straight to _onSuccess with no logging. A failure is logged first and then
        // passed to the caller's _onError.
        PlayFabClientAPI.GetTitleData(new GetTitleDataRequest(), _onSuccess, error =>
        {
            ProcessError(error, "title data failed", null);
            _onError(error);
        });
    }

    public static void ProcessError(PlayFabError _error, string _message, Callbacks.EmptyCallback _onProcessed)
    {
        Logger.Log(LogMode.Error, LoggerLogType.Playfab, _message, _error);
        // Both callers in this file pass null here, so in those cases the error is only logged.
        if (_onProcessed != null)
        {
            _onProcessed();
        }
    }
}
