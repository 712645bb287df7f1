namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Event visibility.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Hidden events will not appear in the event list in -games and are
        /// not accessible.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Revealed events appear in the event list in -games and are available to be viewed.
        /// However, revealing an event does not generate notification.
        /// </summary>
        Revealed = 2
    }
}
