namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Nearby connections initialization status.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Success.
        /// </summary>
        Success,

        /// <summary>
        /// Version update required.
        /// </summary>
        VersionUpdateRequired,

        /// <summary>
        /// Internal error.
        /// </summary>
        InternalError
    }
}
