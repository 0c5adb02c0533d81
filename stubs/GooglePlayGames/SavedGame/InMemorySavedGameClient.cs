// Stand-in of the Play Games saved-games service: saved games kept by name in memory for the
// running process. Open makes an empty one if the name is new; a read answers its bytes; a commit
// replaces them and closes the opened game. Callbacks answer at once; everything is refused with
// AuthenticationError while the player is not signed in.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.SavedGame
{
    internal class InMemorySavedGameClient : ISavedGameClient
    {
        private sealed class StoredGame
        {
            public byte[] data = new byte[0];
            public string description = "";
        }

        // What Open hands out: the game's name while it is open.
        private sealed class OpenedGame : ISavedGameMetadata
        {
            public readonly string filename;
            public bool isOpen = true;

            public OpenedGame(string filename)
            {
                this.filename = filename;
            }
        }

        private readonly Dictionary<string, StoredGame> games = new Dictionary<string, StoredGame>();
        private readonly ILocalUser user;

        public InMemorySavedGameClient(ILocalUser user)
        {
            this.user = user;
        }

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            SavedGameRequestStatus status = SavedGameRequestStatus.Success;
            OpenedGame opened = null;
            if (!user.authenticated)
            {
                status = SavedGameRequestStatus.AuthenticationError;
            }
            else if (string.IsNullOrEmpty(filename))
            {
                status = SavedGameRequestStatus.BadInputError;
            }
            else
            {
                if (!games.ContainsKey(filename))
                {
                    games[filename] = new StoredGame();
                }
                opened = new OpenedGame(filename);
            }
            GooglePlayGames.PlayGamesPlatform.Log("open saved game \"" + filename + "\": " + status);
            callback(status, opened);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            OpenedGame opened;
            SavedGameRequestStatus status = Check(metadata, out opened);
            byte[] data = null;
            if (status == SavedGameRequestStatus.Success)
            {
                data = (byte[])games[opened.filename].data.Clone();
            }
            GooglePlayGames.PlayGamesPlatform.Log("read saved game: " + status + (data != null ? ", " + data.Length + " bytes" : ""));
            completedCallback(status, data);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            OpenedGame opened;
            SavedGameRequestStatus status = Check(metadata, out opened);
            if (status == SavedGameRequestStatus.Success && updatedBinaryData == null)
            {
                status = SavedGameRequestStatus.BadInputError;
            }
            if (status == SavedGameRequestStatus.Success)
            {
                StoredGame game = games[opened.filename];
                game.data = (byte[])updatedBinaryData.Clone();
                if (updateForMetadata.Description != null)
                {
                    game.description = updateForMetadata.Description;
                }
                opened.isOpen = false;
            }
            GooglePlayGames.PlayGamesPlatform.Log("commit saved game: " + status
                + (status == SavedGameRequestStatus.Success ? ", " + updatedBinaryData.Length + " bytes" : ""));
            callback(status, status == SavedGameRequestStatus.Success ? opened : null);
        }

        // Success for an open game handed out by this client to a signed-in player.
        private SavedGameRequestStatus Check(ISavedGameMetadata metadata, out OpenedGame opened)
        {
            opened = metadata as OpenedGame;
            if (!user.authenticated)
            {
                return SavedGameRequestStatus.AuthenticationError;
            }
            if (opened == null || !opened.isOpen || !games.ContainsKey(opened.filename))
            {
                return SavedGameRequestStatus.BadInputError;
            }
            return SavedGameRequestStatus.Success;
        }
    }
}
