// Stand-in for the Google Play Games plug-in (GooglePlayGames): the sign-in/achievements service; the leaderboard scores
// reported are kept in PlayGamesPlatform.Reported.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static readonly List<(string Board, long Score)> Reported = new List<(string, long)>();

        // Load_Save reports the Loopanic high score.
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Reported.Add((board, score));
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    // The scripts import this namespace but use nothing from it; this placeholder only makes the namespace exist.
    internal static class Placeholder { }
}
