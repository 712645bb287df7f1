namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Quest accept status.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// The quest successfully accepted.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The bad input.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// The internal error.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The user not authorized.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The timeout occurred, perhaps a short interval expired.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The quest is no longer available.
        /// </summary>
        QuestNoLongerAvailable = 5,

        /// <summary>
        /// The quest is not started.
        /// </summary>
        QuestNotStarted = 6
    }
}
