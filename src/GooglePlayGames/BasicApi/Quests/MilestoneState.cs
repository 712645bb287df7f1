namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Milestone state.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// The milestone not started
        /// </summary>
        NotStarted = 1,

        /// <summary>
        /// The milestone not completed
        /// </summary>
        NotCompleted = 2,

        /// <summary>
        /// The milestone completed not claimed
        /// </summary>
        CompletedNotClaimed = 3,

        /// <summary>
        /// The milestone claimed
        /// </summary>
        Claimed = 4
    }
}
