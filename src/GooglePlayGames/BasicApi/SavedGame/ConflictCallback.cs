namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Saved game conflict callback. This callback is used when the plugin finds
    /// two saved games with the same file name but whose changes are irreconcilable.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
        byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
