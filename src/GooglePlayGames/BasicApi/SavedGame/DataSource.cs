namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Where to read saved game from
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        ///  Allow downloading from the network if the saved game is not found in the
        /// local cache.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Never goes to the network, however, the device will attempt to update the cache with the latest
        /// saved game from the network.
        /// </summary>
        ReadNetworkOnly = 1,
    }

}
