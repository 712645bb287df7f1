namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Quest state.
    /// </summary>
    public enum QuestState
    {
        /// <summary>
        /// The quest is upcoming.
        /// </summary>
        Upcoming = 1,

        /// <summary>
        /// The quest is open.
        /// </summary>
        Open = 2,

        /// <summary>
        /// The quest has been accepted.
        /// </summary>
        Accepted = 3,

        /// <summary>
        /// The quest has been completed.
        /// </summary>
        Completed = 4,

        /// <summary>
        /// The quest has expired.
        /// </summary>
        Expired = 5,

        /// <summary>
        /// The quest has failed.
        /// </summary>
        Failed = 6
    }
}
