// Stand-in for the Play Games plug-in, a sign-in service: it keeps the connection, the scores and
// the achievements in memory for this run, prints one line for each thing it is asked, and sends
// the plug-in's events to the listeners added by name. Nothing reaches a server.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CEvent { public object data; }

public class GooglePlayResult { public bool isSuccess; }

public class GooglePlayConnectionResult { public string code; }

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GPAchievement
{
    public string id, name, description, type = "STANDARD", state;
    public int currentSteps, totalSteps;
}

public class GPLeaderBoard { public string id; public long score; }

public class EventDispatcher
{
    readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

    List<Delegate> Listeners(string eventName)
    {
        if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Delegate>();
        return listeners[eventName];
    }

    public void addEventListener(string eventName, Action listener) { Listeners(eventName).Add(listener); }
    public void addEventListener(string eventName, Action<CEvent> listener) { Listeners(eventName).Add(listener); }
    public void removeEventListener(string eventName, Action<CEvent> listener) { Listeners(eventName).Remove(listener); }

    protected void dispatch(string eventName, object data)
    {
        foreach (Delegate listener in Listeners(eventName).ToArray())
        {
            if (listener is Action action) action();
            else ((Action<CEvent>)listener)(new CEvent { data = data });
        }
    }
}

public class Singleton<T> : EventDispatcher where T : new()
{
    static T _instance;
    public static T instance => _instance ??= new T();
}

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
    public static GPConnectionState state { get; private set; }

    public void connect()
    {
        Debug.Log("Play Games: connect");
        // Connecting succeeds at once, and both events fire before connect returns, whereas the
        // real service signs in and answers later.
        state = GPConnectionState.STATE_CONNECTED;
        dispatch("connection_result_received", new GooglePlayConnectionResult { code = "SUCCESS" });
        dispatch("player_connected", null);
    }
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
    public readonly Dictionary<string, GPAchievement> achievements = new Dictionary<string, GPAchievement>();
    readonly Dictionary<string, GPLeaderBoard> leaderBoards = new Dictionary<string, GPLeaderBoard>();

    public GPAchievement GetAchievementd(string id) => achievements.TryGetValue(id, out GPAchievement achievement) ? achievement : null;
    public GPLeaderBoard GetLeaderBoard(string id) => leaderBoards.TryGetValue(id, out GPLeaderBoard board) ? board : null;

    public void submitScoreById(string leaderboardId, int score)
    {
        Debug.Log("Play Games: submit score " + score + " to " + leaderboardId);
        // Each call overwrites the stored score, even with a lower one, whereas Play Games
        // leaderboards keep the player's best.
        leaderBoards[leaderboardId] = new GPLeaderBoard { id = leaderboardId, score = score };
        dispatch("score_submited", new GooglePlayResult { isSuccess = true });
    }

    public void reportAchievementById(string achievementId)
    {
        Debug.Log("Play Games: report achievement " + achievementId);
        achievements[achievementId] = new GPAchievement { id = achievementId, name = achievementId, state = "UNLOCKED" };
        dispatch("achievement_updated", new GooglePlayResult { isSuccess = true });
    }

    public void loadAchievements()
    {
        Debug.Log("Play Games: load achievements");
        // Unlike the plug-in, nothing is fetched from a server; only success is reported, so
        // achievements holds just those reported during this run.
        dispatch("achievements_loaded", new GooglePlayResult { isSuccess = true });
    }

    public void loadLeaderBoards()
    {
        Debug.Log("Play Games: load leaderboards");
        dispatch("leaderboards_loeaded", new GooglePlayResult { isSuccess = true });
    }

    public void showLeaderBoardById(string leaderboardId)
    {
        GPLeaderBoard board = GetLeaderBoard(leaderboardId);
        Debug.Log("Play Games: leaderboard " + leaderboardId + " score " + (board == null ? "none" : board.score.ToString()));
    }

    public void showAchivmentsUI()
    {
        Debug.Log("Play Games: achievements screen");
        foreach (GPAchievement achievement in achievements.Values)
            Debug.Log("Play Games: " + achievement.id + " " + achievement.state);
    }
}
