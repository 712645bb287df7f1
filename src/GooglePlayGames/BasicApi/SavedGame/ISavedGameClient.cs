namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;
    using System.Collections.Generic;
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Client for saved games.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Opens the saved game with the specified filename.
        /// </summary>
        /// <param name="filename">Filename of the saved game.</param>
        /// <param name="source">Source where the saved game will be retrieved from</param>
        /// <param name="resolutionStrategy">Resolution strategy.</param>
        /// <param name="callback">Callback.</param>
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Opens the saved game with the specified filename.
        /// If there are conflicts which cannot be resolved automatically by a strategy,
        /// the conflict callback will be used to allow the client to resolve the conflict.
        /// </summary>
        /// <param name="filename">Filename of the saved game.</param>
        /// <param name="source">Source where the saved game will be retrieved from</param>
        /// <param name="prefetchDataOnConflict">Pre-fetch the data on a conflict.</param>
        /// <param name="conflictCallback">Conflict callback.</param>
        /// <param name="completedCallback">Completed callback.</param>
        void OpenWithManualConflictResolution(string filename, DataSource source,
            bool prefetchDataOnConflict,
            ConflictCallback conflictCallback,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// Read binary data previously fetched from an open call.
        /// </summary>
        /// <param name="metadata">Metadata identifying the saved game.</param>
        /// <param name="completedCallback">Callback which is invoked when the read is completed.</param>
        void ReadBinaryData(ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Shows the saved game selector UI.
        /// </summary>
        /// <param name="uiTitle">UI Title.</param>
        /// <param name="maxDisplayedSavedGames">Maximum number of saved games displayed in the selector UI.</param>
        /// <param name="showCreateSaveUI">Show a UI element allowing the user to create a new save game.</param>
        /// <param name="showDeleteSaveUI">Show a UI element allowing the user to delete saved games.</param>
        /// <param name="callback">Callback.</param>
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames,
            bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Commits the update.
        /// </summary>
        /// <param name="metadata">Metadata identifying the saved game.</param>
        /// <param name="updateForMetadata">Update to perform.</param>
        /// <param name="updatedBinaryData">Updated binary data.</param>
        /// <param name="callback">Callback.</param>
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Fetch all saved games.
        /// </summary>
        /// <param name="source">Source where the saved games will be retrieved from</param>
        /// <param name="callback">Callback.</param>
        void FetchAllSavedGames(DataSource source,
            Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Deletes the specified saved game with the metadata provided.
        /// </summary>
        /// <param name="metadata">Metadata of the saved game.</param>
        void Delete(ISavedGameMetadata metadata);
    }
}
