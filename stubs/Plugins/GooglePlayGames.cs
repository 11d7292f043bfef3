// Stand-in for the Google Play Games plug-in (GooglePlayGames): the sign-in/achievements service; reported achievement
// progress and leaderboard scores are kept in PlayGamesPlatform.Reported and every report succeeds.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static readonly List<(string Id, double Progress)> Reported = new List<(string, double)>();

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reported.Add((achievementID, progress));
            callback?.Invoke(true);
        }

        // Leaderboard score (Load_Save reports the Loopanic high score): kept in Reported as (board, score).
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Reported.Add((board, score));
            callback?.Invoke(true);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    // The scripts import this namespace but use nothing from it; this placeholder only makes the namespace exist.
    internal static class Placeholder { }
}
