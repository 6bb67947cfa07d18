namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status of a Saved Games API Request. 
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary> The request succeeded.</summary>
        Success = 1,

        /// <summary> The request failed due to a timeout. </summary>
        TimeoutError = -1,

        /// <summary> The request failed due to an internal error.</summary>
        InternalError = -2,

        /// <summary> The request failed due to an authentication error.
        /// This probably means that the user is not signed in.</summary>
        AuthenticationError = -3,

        /// <summary> The request failed due to an bad input data.</summary>
        BadInputError = -4
    }
}
