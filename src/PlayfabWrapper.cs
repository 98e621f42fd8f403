/*
 * The PlayFab calls the game makes besides logging in: a connection check, leaderboard statistics
 * and custom events.
 */
using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;

public static class PlayfabWrapper
{
    public static void CheckConnection(Callbacks.EmptyCallback _onConnected, Action<PlayFabError> _onError)
    {
        // GetTime serves only as a round trip: its result is dropped, and a reply means the server
        // is reachable.
        PlayFabClientAPI.GetTime(new GetTimeRequest(), result => _onConnected(), _onError);
    }

    public static void PostLeaderboardData(List<StatisticUpdate> _statistics, Action<UpdatePlayerStatisticsResult> _onSuccess, Action<PlayFabError> _onError)
    {
        // The statistics go up as given, and the callbacks are passed straight to PlayFab.
        PlayFabClientAPI.UpdatePlayerStatistics(new UpdatePlayerStatisticsRequest { Statistics = _statistics }, _onSuccess, _onError);
    }

    public static void PostCustomEvent(string _eventName, Dictionary<string, object> _body, Action<WriteEventResponse> _onSuccess, Action<PlayFabError> _onError)
    {
        // TutorialManager calls this with an empty body and a null success callback.
        PlayFabClientAPI.WritePlayerEvent(new WriteClientPlayerEventRequest { EventName = _eventName, Body = _body }, _onSuccess, _onError);
    }
}
