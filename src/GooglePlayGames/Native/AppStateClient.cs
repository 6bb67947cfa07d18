namespace GooglePlayGames.Native
{
    /// <summary>
    /// External interface, AppStateManager is defined as the combination of
    /// these two interfaces.
    /// </summary>
    internal interface AppStateClient
    {
        /// <summary>
        /// Loads the state from the cloud for the given slot.
        /// </summary>
        /// <param name="slot">Slot. Must be > 0 and less than AppStateManager.MaxNumKeys</param>
        /// <param name="listener">Listener.</param>
        void LoadState(
            int slot,
            GooglePlayGames.BasicApi.OnStateLoadedListener listener);

        /// <summary>
        /// Updates the state to the given data. If data is greater than AppStateManager.MaxStateSize in size
        /// this method will fail.
        /// </summary>
        /// <param name="slot">Slot. Must be > 0 and less than AppStateManager.MaxNumKeys</param>
        /// <param name="data">Data.</param>
        /// <param name="listener">Listener.</param>
        void UpdateState(
            int slot,
            byte[] data,
            GooglePlayGames.BasicApi.OnStateLoadedListener listener);        
    }
}
