namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolution object, used in conjunction with ConflictCallback.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Chooses the metadata.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
