// Stand-in for the Google Play Games plug-in (the parts src/GooglePlayGames does not hold).
// Sign-in is not rebuilt: Authenticate signs in a stand-in player at once. Leaderboards keep the
// best score reported for each id and achievements the highest progress, both only for a signed-in
// player; the leaderboard and achievement screens are counted, not drawn.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;

        public static bool DebugLogEnabled;
        public static PlayGamesClientConfiguration Configuration;

        // What the stand-in holds, for the host to read.
        public string PlayerName = "Giocatore";
        public readonly Dictionary<string, long> Leaderboards = new Dictionary<string, long>();
        public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
        public int LeaderboardUIShown;
        public int AchievementsUIShown;
        bool signedIn;

        static PlayGamesPlatform()
        {
            Host.Resetting += () => { instance = null; Configuration = default(PlayGamesClientConfiguration); DebugLogEnabled = false; };
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null) instance = new PlayGamesPlatform();
                return instance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Configuration = configuration; }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public RealTimeMultiplayerClient RealTime { get; } = new RealTimeMultiplayerClient();
        public ISavedGameClient SavedGame { get { return savedGames; } }
        readonly SavedGameClient savedGames = new SavedGameClient();

        /// <summary>
        /// The local user is the platform object itself, where the plug-in returns a separate
        /// PlayGamesLocalUser.
        /// </summary>
        public ILocalUser localUser { get { return this; } }
        public string userName { get { return signedIn ? PlayerName : ""; } }
        public bool authenticated { get { return signedIn; } }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback?.Invoke(true);
        }

        public bool IsAuthenticated() { return signedIn; }
        public string GetUserDisplayName() { return userName; }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn)
            {
                long best;
                if (!Leaderboards.TryGetValue(board, out best) || score > best) Leaderboards[board] = score;
            }
            callback?.Invoke(signedIn);
        }

        /// <summary>
        /// Only the largest progress is kept; unlike the plug-in, 0 does not reveal a hidden
        /// achievement, and values below 100 are not turned into steps of an incremental one.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (signedIn)
            {
                double old;
                if (!Achievements.TryGetValue(achievementID, out old) || progress > old) Achievements[achievementID] = progress;
            }
            callback?.Invoke(signedIn);
        }

        public void ShowLeaderboardUI() { if (signedIn) LeaderboardUIShown++; }
        public void ShowAchievementsUI() { if (signedIn) AchievementsUIShown++; }
    }

    public struct PlayGamesClientConfiguration
    {
        public InvitationReceivedDelegate InvitationDelegate { get; private set; }

        public class Builder
        {
            InvitationReceivedDelegate invitationDelegate;

            public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
            {
                this.invitationDelegate = invitationDelegate;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration { InvitationDelegate = invitationDelegate };
            }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { Success = 1, SuccessWithStale = 2, LicenseCheckFailed = -1, InternalError = -2, NotAuthorized = -3, VersionUpdateRequired = -4, Timeout = -5 }

    public interface OnStateLoadedListener { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}
