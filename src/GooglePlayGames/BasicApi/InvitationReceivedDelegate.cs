namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The delegate to invoke when an invitation is recieved. This delegate is
    /// called unless auto-acceptance takes place and optionally for game-initiated
    /// events on multiple occasions after auto-acceptance takes place.
    /// </summary>
    /// <param name="invitation">The invitation.</param>
    /// <param name="shouldAutoAccept">If set to <c>true</c> should automatically
    /// accept sent invitation</param>
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
