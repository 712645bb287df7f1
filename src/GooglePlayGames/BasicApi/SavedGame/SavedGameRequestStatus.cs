namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A value indicating whether a saved game request has succeeded,
    /// or in the case of failure, why it failed.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// The saved game request succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        /// There was a timeout error.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// An internal error occurred.
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// Play Games authentication failed.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// The client passed bad input to the saved game request (such as an invalid filename).
        /// </summary>
        BadInputError = -4
    }
}
