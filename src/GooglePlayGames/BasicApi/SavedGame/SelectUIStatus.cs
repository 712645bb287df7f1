namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Select UI status. Represents the result of presenting a UI to the user
    /// that lets the user select a saved game to open.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// User selected a saved game.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// User closed the UI.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// An internal error occured.
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// A timeout error occured.
        /// </summary>
        TimeoutError = -2,

        /// <summary>
        /// An authentication error occured.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// The bad input.
        /// </summary>
        BadInputError = -4
    };
}
