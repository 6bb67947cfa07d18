namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Strategy for resolving conflicts automatically
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Assume longer play-time indicates the association savedGame is more correct/up-to-date
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// Use the version of the SavedGame that was already on the server
        /// </summary>
        UseOriginal,

        /// <summary>
        /// Override the server version.
        /// </summary>
        UseUnmerged
    }
}
