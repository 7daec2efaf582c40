// Stand-in for the Google Play Games plugin, a sign-in service that can't be had here: only the members
// that the game's scripts call. The account signed in is the display name in GUNDU_ACCOUNT; with none
// set, sign-in fails.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        public static PlayGamesClientConfiguration Configuration { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Configuration = configuration;

        /// <summary>Makes Play Games the platform behind Social.</summary>
        public static void Activate() => Social.Active = Instance;

        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }
        public string userName { get; private set; }
        public Texture2D image { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            userName = Environment.GetEnvironmentVariable("GUNDU_ACCOUNT");
            authenticated = !string.IsNullOrEmpty(userName);
            image = authenticated ? new Texture2D(96, 96) : null;
            callback(authenticated);
        }

        public void ShowLeaderboardUI() => Console.WriteLine("Social.ShowLeaderboardUI");
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public bool SavedGames;

        public class Builder
        {
            bool savedGames;

            public Builder EnableSavedGames()
            {
                savedGames = true;
                return this;
            }

            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration { SavedGames = savedGames };
        }
    }
}
