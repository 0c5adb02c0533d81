// The hangar's online part: the leaderboards (all-time, daily, weekly: rows and the player's own rank), the
// display-name registration, and the interstitial that the native exit dialog drops.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        /// <summary>Rows a board shows: as many as the game asks the server for (MaxResultsCount).</summary>
        public const int LeaderBoardRows = 100;

        private static void HangarOnline(Transform canvas, Dictionary<string, int> sizes)
        {
            var boards = Add<LeaderBoardManager>("LeaderBoardManager", canvas);
            // The boards are on the leaderboard page (4), the name registration on its page (12).
            Transform page = HangarPages[4];
            SetField(boards, "leaderBoardGameObjectsMain", Rows("AllTime", page));
            SetField(boards, "leaderBoardGameObjects", Rows("Daily", page));
            SetField(boards, "leaderBoardGameObjectsWeekly", Rows("Weekly", page));
            // Index 0 the player's name, index 1 the player's rank.
            boards.DailiLeaderBoardUserDataMain = OwnRank("AllTime", page);
            boards.DailiLeaderBoardUserData = OwnRank("Daily", page);
            boards.DailiLeaderBoardUserDataWeekly = OwnRank("Weekly", page);
            ButtonTo("AllTimeTab", page, boards.CeackLeaderBoardMain);
            ButtonTo("DailyTab", page, boards.CeackLeaderBoardDaily);
            ButtonTo("WeeklyTab", page, boards.CeackLeaderBoardWeekly);
            boards.leaderBoardButton = ButtonTo("LeaderBoardButton", HangarPages[0], boards.LeaderBoardeButtonFun);

            Transform register = HangarPages[12];
            SetField(boards, "registeUserName", Add<InputField>("UserNameInput", register));
            boards.registerNameButton = ButtonTo("RegisterNameButton", register, boards.Register);
            boards.popUpMassage = Add<Animator>("NamePopUp", register);
            boards.popUpMassageText = Add<Text>("NamePopUpText", boards.popUpMassage.transform);

            Add<InterstitialAdsFunction>("InterstitialAdsFunction", canvas);
        }

        // Inactive rows (the board turns on the rows it fills), each with a name text (child 0) and a score text (child 1).
        private static List<GameObject> Rows(string board, Transform parent)
        {
            var rows = new List<GameObject>();
            for (int i = 1; i <= LeaderBoardRows; i++)
            {
                GameObject row = Obj(board + "Row" + i, parent);
                Add<Text>(board + "Name" + i, row.transform);
                Add<Text>(board + "Score" + i, row.transform);
                row.SetActive(false);
                rows.Add(row);
            }
            return rows;
        }

        private static Text[] OwnRank(string board, Transform parent)
            => new[] { Add<Text>(board + "PlayerName", parent), Add<Text>(board + "PlayerRank", parent) };

        // A private serialized field, set as the editor sets it.
        private static void SetField(Component c, string field, object value)
            => c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, value);
    }
}
