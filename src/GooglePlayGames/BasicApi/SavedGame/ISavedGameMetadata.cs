namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;

    /// <summary>
    /// Saved game metadata.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata"/> is open.
        /// </summary>
        /// <value><c>true</c> if is open; otherwise, <c>false</c>.</value>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the filename of this save.
        /// </summary>
        /// <value>The filename or an emtpy string if IsOpen is false.</value>
        string Filename { get; }

        /// <summary>
        /// Gets the description provided with this saved game.
        /// </summary>
        /// <value>The description or an empty string if IsOpen is false.</value>
        string Description { get; }

        /// <summary>
        /// Gets the URL of of the cover image for this saved game, if one was set. This can
        /// change between fetches.
        /// </summary>
        /// <value>The cover image URL or an empty string if IsOpen is false.</value>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the duration of total gameplay recorded for this save.
        /// </summary>
        /// <value>The total time played or a TimeSpan of zero length if IsOpen is false.</value>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the timestamp of this saved game.
        /// </summary>
        /// <value>The last modified timestamp or DateTime of Unspecified kind and
        /// a value of zero if IsOpen is false.</value>
        DateTime LastModifiedTimestamp { get; }
    }
}
