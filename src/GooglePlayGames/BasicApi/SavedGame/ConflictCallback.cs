namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Represents the conflict callback for an open to saved game request.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
