using System;


namespace GooglePlayGames
{
    // A function pertaining to updating the progress of an achievement.
    delegate void ReportProgress(string id, double progress,
        Action<bool> callback);
}
