namespace GooglePlayGames.Native
{
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Internal interface for a client capable of server to client state saving.
    /// </summary>
    internal interface AppStateClient
    {
        /// <summary>
        /// Loads the specified state slot.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="listener">Listener.</param>
        void LoadState(int slot, OnStateLoadedListener listener);

        /// <summary>
        /// Updates the specified state.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="data">Data.</param>
        /// <param name="listener">Listener invoked when
        /// the attempt to update the value has completed.</param>
        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
