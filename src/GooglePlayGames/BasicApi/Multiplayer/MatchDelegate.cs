namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A delegate that handles a match update. 
    /// </summary>
    /// <param name="match">The match.</param>
    /// <param name="shouldAutoLaunch">Whether the game should automatically accept or begin
    /// the given match. This is true in cases where a request to start a turn based match has
    /// been issued from the notification centre within the Google Play Games UI, or from the
    /// notification bar within the Google Play Games Android app.</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
