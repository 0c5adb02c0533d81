// The hangar's player level: adds a mission's XP and score to the player's totals in
// GameDataManager, raises the level as the total XP passes each step, saves XP and level, and
// shows level, XP and score. Going from level L to L + 1 takes 100 * L XP, so level 2 comes at
// 100 XP in all, level 3 at 300, level 4 at 600 and level 10 at 4500. A level once reached is kept.
using GameDataManagment;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpManager : MonoBehaviour
{
    public static LevelUpManager instance;

    public Text levelText;
    public Text xpText;
    public Text scoreText;

    private void Awake()
    {
        // The hangar's own manager: each load of the hangar brings a new one.
        instance = this;
    }

    /// <summary>
    /// Adds xp to the total (0 only refreshes the level and the texts).
    /// </summary>
    public void UpdateXp(int xp)
    {
        GameDataManager gameData = GameDataManager.Instance;
        gameData.totalXpPoint = gameData.totalXpPoint + xp;

        int startLevel = gameData.levelPlayer;
        int level = Mathf.Max(1, startLevel);
        int shownLevel = level;
        while (gameData.totalXpPoint >= TotalXpForLevel(level + 1))
        {
            level++;
        }
        gameData.levelPlayer = level;

        if (level > shownLevel)
        {
            Debug.Log("Level up: " + level);
        }
        if (xp != 0 || level != startLevel)
        {
            gameData.SaveXpPoint();
        }
        ShowXp();
    }

    public void UpdateScore(int score)
    {
        GameDataManager gameData = GameDataManager.Instance;
        gameData.totalScore = gameData.totalScore + score;
        scoreText.text = gameData.totalScore.ToString();
    }

    private void ShowXp()
    {
        GameDataManager gameData = GameDataManager.Instance;
        levelText.text = gameData.levelPlayer.ToString();
        xpText.text = gameData.totalXpPoint.ToString() + " / " + TotalXpForLevel(gameData.levelPlayer + 1).ToString();
        scoreText.text = gameData.totalScore.ToString();
    }

    /// <summary>
    /// Total XP that reaches the level: the sum of 100 * k for k = 1 .. level - 1.
    /// </summary>
    private static long TotalXpForLevel(int level)
    {
        return 50L * level * (level - 1);
    }
}
