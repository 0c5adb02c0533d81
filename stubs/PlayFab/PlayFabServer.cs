// Stand-in of the PlayFab service: an in-process server that keeps the title's accounts, display names, player data,
// virtual currency, statistics and catalog in a file, as a server keeps them between launches: at the path in the
// environment variable PLAYFAB_FILE, else playfab.json in the working folder. It is read at first use after a launch
// (Reload) and written at the end of each frame that answered calls. It answers the client API.
// Its public members are the stand-in's control API (not part of PlayFab): the start program and the tests use them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabServer
    {
        class Account
        {
            public string PlayFabId;
            public string DisplayName;
            public string Username;
            public string Email;
            public string Password;
            public string CustomId;
            public Dictionary<string, string> Data = new Dictionary<string, string>();
            public Dictionary<string, int> Currency = new Dictionary<string, int>();
            public Dictionary<string, Statistic> Statistics = new Dictionary<string, Statistic>();
        }

        class Statistic
        {
            public int Value;
            // Order of the last update: of two equal values the one set earlier ranks higher.
            public long Order;
        }

        // An error answer, thrown by the server's work and turned into the error callback.
        class ServerError : Exception
        {
            public readonly PlayFabErrorCode Code;

            public ServerError(PlayFabErrorCode code, string message) : base(message)
            {
                Code = code;
            }
        }

        // What the server keeps in its file; the id indexes point at the same accounts as the list.
        class State
        {
            public List<Account> Accounts = new List<Account>();
            public Dictionary<string, Account> ByAndroidDeviceId = new Dictionary<string, Account>();
            public Dictionary<string, Account> ByCustomId = new Dictionary<string, Account>();
            public Dictionary<string, Account> ByGoogleCode = new Dictionary<string, Account>();
            public Dictionary<string, List<CatalogItem>> Catalogs = new Dictionary<string, List<CatalogItem>>();
            public long NextId;
            public long NextOrder;
        }

        static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, ReferenceHandler = ReferenceHandler.Preserve };
        static State state;
        static readonly List<TitleNewsItem> news = new List<TitleNewsItem>();
        static readonly Queue<Action> pending = new Queue<Action>();
        static Account loggedIn;
        static long nextSession;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYFAB_FILE") ?? Path.Combine(Directory.GetCurrentDirectory(), "playfab.json");

        static State Held => state ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<State>(File.ReadAllText(FilePath), json) : new State();
        static List<Account> accounts => Held.Accounts;
        static Dictionary<string, Account> byAndroidDeviceId => Held.ByAndroidDeviceId;
        static Dictionary<string, Account> byCustomId => Held.ByCustomId;
        static Dictionary<string, Account> byGoogleCode => Held.ByGoogleCode;
        static Dictionary<string, List<CatalogItem>> catalogs => Held.Catalogs;

        #region Control API (the stand-in's own, not PlayFab's)

        // Control API: an empty server: its file is deleted, and every session and unanswered call forgotten.
        public static void Reset()
        {
            File.Delete(FilePath);
            Reload();
        }

        // Control API: a new launch: forgets the session and the unanswered calls, and reads the file again at first use.
        public static void Reload()
        {
            state = null;
            pending.Clear();
            loggedIn = null;
            nextSession = 0;
        }

        // Control API: answers the calls made before this one, in call order, as the real service answers on a later
        // frame, then writes the file. Calls made from inside these answers wait for the next time. The start program
        // calls it once a frame.
        public static void AnswerPendingCalls()
        {
            int count = pending.Count;
            for (int i = 0; i < count && pending.Count > 0; i++)
            {
                pending.Dequeue()();
            }
            if (count > 0)
            {
                File.WriteAllText(FilePath, JsonSerializer.Serialize(Held, json));
            }
        }

        // Control API: puts an item in a catalog version that GetCatalogItems answers from.
        public static void AddCatalogItem(string catalogVersion, CatalogItem item)
        {
            string key = catalogVersion ?? string.Empty;
            if (!catalogs.TryGetValue(key, out List<CatalogItem> items))
            {
                items = new List<CatalogItem>();
                catalogs[key] = items;
            }
            items.Add(item);
        }

        #endregion

        // Queues a call: its work runs and its callback is answered at the next AnswerPendingCalls. With no connection
        // the call does not reach the server and answers a connection error.
        internal static void Call<TResult>(Func<TResult> work, Action<TResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            pending.Enqueue(() =>
            {
                TResult result;
                try
                {
                    if (Network.Connection.Offline)
                    {
                        throw new ServerError(PlayFabErrorCode.ConnectionError, "Cannot reach the server: no connection");
                    }
                    result = work();
                }
                catch (ServerError e)
                {
                    if (errorCallback != null)
                    {
                        errorCallback(new PlayFabError { Error = e.Code, ErrorMessage = e.Message });
                    }
                    return;
                }
                if (resultCallback != null)
                {
                    resultCallback(result);
                }
            });
        }

        #region Accounts and sessions

        static Account Player()
        {
            if (loggedIn == null)
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "Must be logged in to call this method");
            }
            return loggedIn;
        }

        static Account Find(string playFabId)
        {
            if (string.IsNullOrEmpty(playFabId))
            {
                return Player();
            }
            Player();
            Account account = accounts.Find(a => a.PlayFabId == playFabId);
            if (account == null)
            {
                throw new ServerError(PlayFabErrorCode.AccountNotFound, "No account with PlayFabId " + playFabId);
            }
            return account;
        }

        static Account NewAccount()
        {
            Held.NextId++;
            Account account = new Account { PlayFabId = Held.NextId.ToString("X16") };
            accounts.Add(account);
            return account;
        }

        static LoginResult Session(Account account)
        {
            loggedIn = account;
            nextSession++;
            return new LoginResult
            {
                PlayFabId = account.PlayFabId,
                SessionTicket = account.PlayFabId + "-" + nextSession.ToString("X16")
            };
        }

        // Logs in the account linked to the id, creating and linking one when asked to.
        static LoginResult LogInById(Dictionary<string, Account> index, string id, bool createAccount)
        {
            if (!index.TryGetValue(id, out Account account))
            {
                if (!createAccount)
                {
                    throw new ServerError(PlayFabErrorCode.AccountNotFound, "User not found");
                }
                account = NewAccount();
                index[id] = account;
                if (index == byCustomId)
                {
                    account.CustomId = id;
                }
            }
            return Session(account);
        }

        internal static LoginResult LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request)
        {
            if (string.IsNullOrEmpty(request.AndroidDeviceId))
            {
                throw new ServerError(PlayFabErrorCode.InvalidDeviceID, "AndroidDeviceId is required");
            }
            return LogInById(byAndroidDeviceId, request.AndroidDeviceId, request.CreateAccount);
        }

        internal static LoginResult LoginWithCustomID(LoginWithCustomIDRequest request)
        {
            // Missing or out-of-range inputs answer UnknownError throughout this server; the real
            // service answers InvalidParams for them.
            if (string.IsNullOrEmpty(request.CustomId))
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "CustomId is required");
            }
            return LogInById(byCustomId, request.CustomId, request.CreateAccount);
        }

        internal static LoginResult LoginWithGoogleAccount(LoginWithGoogleAccountRequest request)
        {
            if (string.IsNullOrEmpty(request.ServerAuthCode))
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "ServerAuthCode is required");
            }
            return LogInById(byGoogleCode, request.ServerAuthCode, request.CreateAccount);
        }

        internal static LoginResult LoginWithEmailAddress(LoginWithEmailAddressRequest request)
        {
            Account account = accounts.Find(a => a.Email != null && string.Equals(a.Email, request.Email, StringComparison.OrdinalIgnoreCase));
            // A wrong password answers AccountNotFound here; the real service answers
            // InvalidEmailOrPassword.
            if (account == null || account.Password != request.Password)
            {
                throw new ServerError(PlayFabErrorCode.AccountNotFound, "Invalid email address or password");
            }
            return Session(account);
        }

        internal static LinkCustomIDResult LinkCustomID(LinkCustomIDRequest request)
        {
            Account player = Player();
            if (string.IsNullOrEmpty(request.CustomId))
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "CustomId is required");
            }
            if (byCustomId.TryGetValue(request.CustomId, out Account holder) && holder != player)
            {
                if (!request.ForceLink)
                {
                    throw new ServerError(PlayFabErrorCode.AccountAlreadyLinked, "Custom id is linked to another account");
                }
                holder.CustomId = null;
            }
            if (player.CustomId != null)
            {
                byCustomId.Remove(player.CustomId);
            }
            player.CustomId = request.CustomId;
            byCustomId[request.CustomId] = player;
            return new LinkCustomIDResult();
        }

        internal static AddUsernamePasswordResult AddUsernamePassword(AddUsernamePasswordRequest request)
        {
            Account player = Player();
            // Only presence is checked here; the real service also requires a username of 3 to 20
            // characters, a password of 6 to 100 characters and a well-formed email address.
            if (string.IsNullOrEmpty(request.Username) || string.IsNullOrEmpty(request.Email) || string.IsNullOrEmpty(request.Password))
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "Username, Email and Password are required");
            }
            if (player.Username != null)
            {
                throw new ServerError(PlayFabErrorCode.AccountAlreadyLinked, "The account already has a username");
            }
            if (accounts.Exists(a => string.Equals(a.Username, request.Username, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ServerError(PlayFabErrorCode.UsernameNotAvailable, "Username not available");
            }
            if (accounts.Exists(a => string.Equals(a.Email, request.Email, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "Email address not available");
            }
            player.Username = request.Username;
            player.Email = request.Email;
            player.Password = request.Password;
            return new AddUsernamePasswordResult();
        }

        internal static UpdateUserTitleDisplayNameResult UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request)
        {
            Account player = Player();
            string name = request.DisplayName;
            if (name == null || name.Length < 3 || name.Length > 25)
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "DisplayName must be 3 to 25 characters long");
            }
            if (accounts.Exists(a => a != player && string.Equals(a.DisplayName, name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ServerError(PlayFabErrorCode.NameNotAvailable, "Name not available");
            }
            player.DisplayName = name;
            return new UpdateUserTitleDisplayNameResult { DisplayName = name };
        }

        internal static GetPlayerCombinedInfoResult GetPlayerCombinedInfo(GetPlayerCombinedInfoRequest request)
        {
            Account account = Find(request.PlayFabId);
            GetPlayerCombinedInfoRequestParams parts = request.InfoRequestParameters ?? new GetPlayerCombinedInfoRequestParams();
            GetPlayerCombinedInfoResultPayload payload = new GetPlayerCombinedInfoResultPayload();
            if (parts.GetPlayerProfile)
            {
                payload.PlayerProfile = new PlayerProfileModel { DisplayName = account.DisplayName, PlayerId = account.PlayFabId };
            }
            if (parts.GetUserVirtualCurrency)
            {
                payload.UserVirtualCurrency = new Dictionary<string, int>(account.Currency);
            }
            return new GetPlayerCombinedInfoResult { InfoResultPayload = payload };
        }

        #endregion

        #region Player data and virtual currency

        internal static UpdateUserDataResult UpdateUserData(UpdateUserDataRequest request)
        {
            Account player = Player();
            if (request.Data != null)
            {
                foreach (KeyValuePair<string, string> pair in request.Data)
                {
                    if (pair.Value == null)
                    {
                        player.Data.Remove(pair.Key);
                    }
                    else
                    {
                        player.Data[pair.Key] = pair.Value;
                    }
                }
            }
            return new UpdateUserDataResult();
        }

        // Adds a signed change; a balance may go below zero through subtraction, as on the real service.
        static ModifyUserVirtualCurrencyResult ChangeCurrency(string currency, int amount, int sign)
        {
            Account player = Player();
            if (string.IsNullOrEmpty(currency))
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "VirtualCurrency is required");
            }
            if (amount < 0)
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "Amount must not be negative");
            }
            // Any currency code is accepted and starts from 0; the real service rejects a currency
            // code the title has not defined.
            player.Currency.TryGetValue(currency, out int balance);
            player.Currency[currency] = balance + sign * amount;
            return new ModifyUserVirtualCurrencyResult { BalanceChange = sign * amount };
        }

        internal static ModifyUserVirtualCurrencyResult AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request)
        {
            return ChangeCurrency(request.VirtualCurrency, request.Amount, 1);
        }

        internal static ModifyUserVirtualCurrencyResult SubtractUserVirtualCurrency(SubtractUserVirtualCurrencyRequest request)
        {
            return ChangeCurrency(request.VirtualCurrency, request.Amount, -1);
        }

        #endregion

        #region Statistics and leaderboards

        // A statistic keeps the last value posted.
        internal static UpdatePlayerStatisticsResult UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request)
        {
            Account player = Player();
            if (request.Statistics == null || request.Statistics.Count == 0)
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "Statistics are required");
            }
            foreach (StatisticUpdate update in request.Statistics)
            {
                if (string.IsNullOrEmpty(update.StatisticName))
                {
                    throw new ServerError(PlayFabErrorCode.UnknownError, "StatisticName is required");
                }
            }
            // Every statistic here acts as the real default, Last; a real statistic can also be
            // set to keep the minimum, the maximum or the sum, and has versions that reset it.
            foreach (StatisticUpdate update in request.Statistics)
            {
                Held.NextOrder++;
                player.Statistics[update.StatisticName] = new Statistic { Value = update.Value, Order = Held.NextOrder };
            }
            return new UpdatePlayerStatisticsResult();
        }

        static int MaxResults(int? requested)
        {
            int max = requested ?? 10;
            if (max < 0 || max > 100)
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "MaxResultsCount must be 0 to 100");
            }
            return max;
        }

        // The accounts holding the statistic, highest value first.
        static List<Account> Ranked(string statisticName)
        {
            if (string.IsNullOrEmpty(statisticName))
            {
                throw new ServerError(PlayFabErrorCode.UnknownError, "StatisticName is required");
            }
            return accounts
                .Where(a => a.Statistics.ContainsKey(statisticName))
                .OrderByDescending(a => a.Statistics[statisticName].Value)
                .ThenBy(a => a.Statistics[statisticName].Order)
                .ToList();
        }

        static List<PlayerLeaderboardEntry> Entries(List<Account> ranked, string statisticName, int start, int count)
        {
            List<PlayerLeaderboardEntry> entries = new List<PlayerLeaderboardEntry>();
            for (int i = start; i < ranked.Count && i < start + count; i++)
            {
                Statistic statistic;
                ranked[i].Statistics.TryGetValue(statisticName, out statistic);
                entries.Add(new PlayerLeaderboardEntry
                {
                    DisplayName = ranked[i].DisplayName,
                    StatValue = statistic == null ? 0 : statistic.Value,
                    Position = i
                });
            }
            return entries;
        }

        internal static GetLeaderboardResult GetLeaderboard(GetLeaderboardRequest request)
        {
            Player();
            int max = MaxResults(request.MaxResultsCount);
            List<Account> ranked = Ranked(request.StatisticName);
            return new GetLeaderboardResult { Leaderboard = Entries(ranked, request.StatisticName, 0, max) };
        }

        // The window of entries around the player; a player without the statistic is placed last with 0.
        internal static GetLeaderboardAroundPlayerResult GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request)
        {
            Account account = Find(request.PlayFabId);
            int max = MaxResults(request.MaxResultsCount);
            List<Account> ranked = Ranked(request.StatisticName);
            int index = ranked.IndexOf(account);
            if (index < 0)
            {
                ranked.Add(account);
                index = ranked.Count - 1;
            }
            int start = Math.Max(0, Math.Min(index - max / 2, ranked.Count - max));
            return new GetLeaderboardAroundPlayerResult { Leaderboard = Entries(ranked, request.StatisticName, start, max) };
        }

        #endregion

        #region Catalog and news

        internal static GetCatalogItemsResult GetCatalogItems(GetCatalogItemsRequest request)
        {
            Player();
            List<CatalogItem> catalog = new List<CatalogItem>();
            // A null version finds the items added under a null version; the real service answers
            // the title's primary catalog when no version is given.
            if (catalogs.TryGetValue(request.CatalogVersion ?? string.Empty, out List<CatalogItem> items))
            {
                catalog.AddRange(items);
            }
            return new GetCatalogItemsResult { Catalog = catalog };
        }

        // The news the title holds: none, as nothing in the game adds any.
        internal static GetTitleNewsResult GetTitleNews(GetTitleNewsRequest request)
        {
            Player();
            return new GetTitleNewsResult { News = new List<TitleNewsItem>(news) };
        }

        #endregion
    }
}
