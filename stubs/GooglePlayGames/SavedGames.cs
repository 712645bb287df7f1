// Stand-in for the Google Play Games plug-in: a saved-games client on src's ISavedGameClient,
// with the saves kept in memory for a signed-in player. The select screen is not drawn: it opens
// the save the host named in PickNext, or answers that the player closed it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
        public string UpdatedDescription { get; private set; }

        public class Builder
        {
            string description;

            public Builder WithUpdatedDescription(string description)
            {
                this.description = description;
                return this;
            }

            public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate { UpdatedDescription = description }; }
        }
    }

    public class SavedGameClient : ISavedGameClient
    {
        /// <summary>
        /// Played time is always zero and there is no cover image; SavedGameMetadataUpdate carries
        /// only a description.
        /// </summary>
        class Metadata : ISavedGameMetadata
        {
            public bool IsOpen { get; set; }
            public string Filename { get; set; }
            public string Description { get; set; } = "";
            public string CoverImageURL { get { return ""; } }
            public TimeSpan TotalTimePlayed { get { return TimeSpan.Zero; } }
            public DateTime LastModifiedTimestamp { get; set; }
        }

        readonly Dictionary<string, byte[]> saves = new Dictionary<string, byte[]>();
        readonly Dictionary<string, Metadata> metadata = new Dictionary<string, Metadata>();

        public string PickNext;

        public byte[] Data(string filename) { byte[] d; return saves.TryGetValue(filename, out d) ? d : null; }

        static bool SignedIn { get { return PlayGamesPlatform.Instance.IsAuthenticated(); } }

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!SignedIn) { callback(SavedGameRequestStatus.AuthenticationError, null); return; }
            if (string.IsNullOrEmpty(filename)) { callback(SavedGameRequestStatus.BadInputError, null); return; }
            Metadata m;
            if (!metadata.TryGetValue(filename, out m)) metadata[filename] = m = new Metadata { Filename = filename };
            m.IsOpen = true;
            callback(SavedGameRequestStatus.Success, m);
        }

        // Saves in memory never conflict.
        public void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict,
            ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
        {
            OpenWithAutomaticConflictResolution(filename, source, ConflictResolutionStrategy.UseLongestPlaytime, completedCallback);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            if (metadata == null || !metadata.IsOpen) { completedCallback(SavedGameRequestStatus.BadInputError, null); return; }
            completedCallback(SavedGameRequestStatus.Success, Data(metadata.Filename) ?? new byte[0]);
        }

        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback)
        {
            if (!SignedIn) { callback(SelectUIStatus.AuthenticationError, null); return; }
            Metadata m;
            if (PickNext != null && metadata.TryGetValue(PickNext, out m) && saves.ContainsKey(PickNext))
                callback(SelectUIStatus.SavedGameSelected, new Metadata { Filename = m.Filename, Description = m.Description, LastModifiedTimestamp = m.LastModifiedTimestamp });
            else
                callback(SelectUIStatus.UserClosedUI, null);
        }

        /// <summary>
        /// Unlike the plug-in, which closes the save on commit, the metadata stays open here, so it
        /// can be read or committed again without opening it anew; sign-in is not checked.
        /// </summary>
        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (metadata == null || !metadata.IsOpen) { callback(SavedGameRequestStatus.BadInputError, null); return; }
            Metadata m = this.metadata[metadata.Filename];
            if (updateForMetadata.UpdatedDescription != null) m.Description = updateForMetadata.UpdatedDescription;
            m.LastModifiedTimestamp = DateTime.Now;
            saves[m.Filename] = (byte[])updatedBinaryData.Clone();
            callback(SavedGameRequestStatus.Success, m);
        }

        public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
        {
            // Files opened but never committed are left out, and sign-in is not checked.
            callback(SavedGameRequestStatus.Success, metadata.Values.Where(m => saves.ContainsKey(m.Filename)).Cast<ISavedGameMetadata>().ToList());
        }

        public void Delete(ISavedGameMetadata metadata)
        {
            saves.Remove(metadata.Filename);
            this.metadata.Remove(metadata.Filename);
        }
    }
}
