// Stand-in for the PlayFab server and its client SDK (not PlayFab itself): the calls that
// AccountManager and PlayfabWrapper make, answered at once from this stand-in's own state. Title
// data comes from the settings file (PlayFabSettings.TitleDataPath); PlayFabSettings.Offline, or
// PLAYFAB_OFFLINE=1 in the environment, makes every call answer with an error. No network.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using PlayFab.ClientModels;

namespace PlayFab
{
    public enum PlayFabErrorCode { ServiceUnavailable, NotAuthenticated, InvalidParams }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;

        public override string ToString() { return Error + ": " + ErrorMessage; }
    }

    public static class PlayFabSettings
    {
        public static string TitleDataPath = Path.Combine(AppContext.BaseDirectory, "Resources", "Settings.json");
        public static bool Offline = Environment.GetEnvironmentVariable("PLAYFAB_OFFLINE") == "1";
    }

    public static class PlayFabClientAPI
    {
        private static string sessionTicket;
        /// <summary>The server's state: statistics by name and the events written, for the one player logged in.</summary>
        public static readonly Dictionary<string, int> Statistics = new Dictionary<string, int>();
        public static readonly List<WriteClientPlayerEventRequest> Events = new List<WriteClientPlayerEventRequest>();

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (Fails(errorCallback, false)) return;
            if (string.IsNullOrEmpty(request.CustomId))
            {
                errorCallback(new PlayFabError { Error = PlayFabErrorCode.InvalidParams, ErrorMessage = "CustomId is required" });
                return;
            }
            // The real service refuses an unknown CustomId unless CreateAccount is true, and
            // answers with a PlayFabId of its own making. This stub ignores CreateAccount and
            // echoes the CustomId back as the PlayFabId.
            sessionTicket = request.CustomId + "-" + Guid.NewGuid().ToString("N");
            resultCallback(new LoginResult { PlayFabId = request.CustomId, SessionTicket = sessionTicket });
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (Fails(errorCallback, true)) return;
            GetTitleDataResult result = new GetTitleDataResult { Data = new Dictionary<string, string>() };
            foreach (KeyValuePair<string, JToken> section in JObject.Parse(File.ReadAllText(PlayFabSettings.TitleDataPath)))
                result.Data[section.Key] = section.Value.ToString();
            resultCallback(result);
        }

        public static void GetTime(GetTimeRequest request, Action<GetTimeResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (Fails(errorCallback, true)) return;
            resultCallback(new GetTimeResult { Time = DateTime.UtcNow });
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // Real PlayFab refuses this client call unless the title lets clients post statistics.
            // This stub always stores each value, replacing the one before.
            if (Fails(errorCallback, true)) return;
            foreach (StatisticUpdate update in request.Statistics)
                Statistics[update.StatisticName] = update.Value;
            resultCallback?.Invoke(new UpdatePlayerStatisticsResult());
        }

        public static void WritePlayerEvent(WriteClientPlayerEventRequest request, Action<WriteEventResponse> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (Fails(errorCallback, true)) return;
            Events.Add(request);
            resultCallback?.Invoke(new WriteEventResponse { EventId = Guid.NewGuid().ToString("N") });
        }

        private static bool Fails(Action<PlayFabError> errorCallback, bool needsLogin)
        {
            PlayFabError error = null;
            if (PlayFabSettings.Offline)
                error = new PlayFabError { Error = PlayFabErrorCode.ServiceUnavailable, ErrorMessage = "Cannot reach the server" };
            else if (needsLogin && sessionTicket == null)
                error = new PlayFabError { Error = PlayFabErrorCode.NotAuthenticated, ErrorMessage = "Must be logged in to call this method" };
            if (error != null) errorCallback?.Invoke(error);
            return error != null;
        }
    }
}

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest { public string CustomId; public bool? CreateAccount; }
    public class LoginResult { public string PlayFabId; public string SessionTicket; }
    public class GetTitleDataRequest { }
    public class GetTitleDataResult { public Dictionary<string, string> Data; }
    public class GetTimeRequest { }
    public class GetTimeResult { public DateTime Time; }
    public class StatisticUpdate { public string StatisticName; public int Value; }
    public class UpdatePlayerStatisticsRequest { public List<StatisticUpdate> Statistics; }
    public class UpdatePlayerStatisticsResult { }
    public class WriteClientPlayerEventRequest { public string EventName; public Dictionary<string, object> Body; }
    public class WriteEventResponse { public string EventId; }
}
