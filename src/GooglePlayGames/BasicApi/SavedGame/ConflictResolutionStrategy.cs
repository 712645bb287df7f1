namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolution strategy for addressing saved game conflicts.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Use the saved game with the longest playtime on conflict.
        /// </summary>
        UseLongestPlaytime = 0,

        /// <summary>
        /// Use the original data on conflict.
        /// </summary>
        UseOriginal = 1,

        /// <summary>
        /// Use the unmerged data on conflict.
        /// </summary>
        UseUnmerged = 2
    }
}
