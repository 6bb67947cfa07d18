namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Class for resolving conflicts in saved games.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Call this to choose which version of the saved game metadata to use to resolve a conflict
        /// Each instance of IConflictResolver gets the metadata from a function parameter in the
        /// conflict callback.
        /// </summary>
        /// <returns>The metadata.</returns>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
