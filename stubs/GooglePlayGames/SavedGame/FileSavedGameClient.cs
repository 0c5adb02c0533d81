// Stand-in of the Play Games saved-games service: saved games kept by name in a file, as the cloud
// keeps them between launches: at the path in the environment variable PLAYGAMES_FILE, else
// playgames.json in the working folder. Open makes an empty one if the name is new; a read answers
// its bytes; a commit replaces them and closes the opened game. Each call reads the file; open and
// commit write it. Callbacks answer at once; everything is refused with AuthenticationError while
// the player is not signed in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.SavedGame
{
    internal class FileSavedGameClient : ISavedGameClient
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

        private readonly ILocalUser user;

        public FileSavedGameClient(ILocalUser user)
        {
            this.user = user;
        }

        private static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

        internal static string FilePath => Environment.GetEnvironmentVariable("PLAYGAMES_FILE") ?? Path.Combine(Directory.GetCurrentDirectory(), "playgames.json");

        private static Dictionary<string, StoredGame> Load()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, StoredGame>>(File.ReadAllText(FilePath), json)
                : new Dictionary<string, StoredGame>();
        }

        private static void Save(Dictionary<string, StoredGame> games)
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(games, json));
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
                Dictionary<string, StoredGame> games = Load();
                if (!games.ContainsKey(filename))
                {
                    games[filename] = new StoredGame();
                    Save(games);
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
                data = Load()[opened.filename].data;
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
                Dictionary<string, StoredGame> games = Load();
                StoredGame game = games[opened.filename];
                game.data = updatedBinaryData;
                if (updateForMetadata.Description != null)
                {
                    game.description = updateForMetadata.Description;
                }
                Save(games);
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
            if (opened == null || !opened.isOpen || !Load().ContainsKey(opened.filename))
            {
                return SavedGameRequestStatus.BadInputError;
            }
            return SavedGameRequestStatus.Success;
        }
    }
}
