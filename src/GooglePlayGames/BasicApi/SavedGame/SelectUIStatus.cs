namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status result when showing a saved game selection UI (e.g. the one Android provides by default)
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary> The request succeeded.</summary>
        SavedGameSelected = 1,

        /// <summary> The request failed because the user closed the UI.</summary>
        UserClosedUI = 2,

        /// <summary> The request failed due to an internal error.</summary>
        InternalError = -1,

        /// <summary> The request failed due to a timeout. </summary>
        TimeoutError = -2,

        /// <summary> The request failed due to an authentication error.
        /// This probably means that the user is not signed in.</summary>
        AuthenticationError = -3,

        /// <summary> The request failed due to an bad input data.</summary>
        BadInputError = -4
    }
}
