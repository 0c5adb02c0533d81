// The game's own story-mission runner, for what GameController leaves to it in story mode. It plays
// the mission chosen in the hangar (GameDataManager.missionNumberActive): shows that mission's objects,
// places the player's plane at its playerRespawnLocation, and runs its wave spawners one stage after
// the other (countMission counts the stages still to come). The spawner reports each cleared stage
// through CheckMission; the last one saves the next mission as unlocked
// (GameDataManager.MissionSaveStoryMode) and ends the mission (GameController.GameFinished). The
// mission's radio messages (first, middle, end; Farsi or English by "locale") and the spawner's own
// lines show through the TextMassageOne/Two coroutines on the two message lines.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;

public class StoryModeManager : MonoBehaviour
{
    public MissionItem[] missionItem;

    public GameObject massagePanel;
    public Text textMassageOne;
    public Text textMassageTwo;
    public int massageTime = 4;     // seconds a message line stays up
    public float finishDelay = 8f;  // seconds from the last cleared wave to the mission summary

    private GameController gameController;
    private GameDataManager gameData;
    private int missionNumber = -1;
    private int stage;
    private bool finished;

    void Start()
    {
        gameController = (GameController)FindObjectOfType(typeof(GameController));
        gameData = GameDataManager.Instance != null ? GameDataManager.Instance : (GameDataManager)FindObjectOfType(typeof(GameDataManager));

        bool story = gameData != null && gameData.storyMode && missionItem.Length > 0;
        if (story)
        {
            missionNumber = Mathf.Clamp((int)gameData.missionNumberActive, 0, missionItem.Length - 1);
        }

        // Only the mission being played has its objects in the scene.
        for (int i = 0; i < missionItem.Length; i++)
        {
            if (missionItem[i].missionOBJ != null)
            {
                missionItem[i].missionOBJ.SetActive(i == missionNumber);
            }
        }
        HideMassages();
        if (!story)
        {
            return;
        }

        MissionItem mission = missionItem[missionNumber];
        if (gameController != null && mission.playerRespawnLocation != null)
        {
            Instantiate(gameController.airPlayer[gameController.playerNumber], mission.playerRespawnLocation.position, mission.playerRespawnLocation.rotation);
        }

        if (mission.waveSpawner == null || mission.waveSpawner.Length == 0)
        {
            Debug.LogError("Story mission " + missionNumber + " has no wave spawner.");
            return;
        }
        missionItem[missionNumber].countMission = mission.waveSpawner.Length - 1;
        stage = 0;
        StartStage();
        ShowMassages(mission.firstMassageMission, mission.firstMassageMissionEn, 1);
    }

    /// <summary>
    /// Shows massage on the first message line second seconds from now, for massageTime seconds.
    /// </summary>
    public IEnumerator TextMassageOne(string massage, int second)
    {
        return ShowLine(textMassageOne, massage, second);
    }

    /// <summary>
    /// Shows massage on the second message line second seconds from now, for massageTime seconds.
    /// </summary>
    public IEnumerator TextMassageTwo(string massage, int second)
    {
        return ShowLine(textMassageTwo, massage, second);
    }

    /// <summary>
    /// Called by the mission's spawner each time it has cleared its last wave: starts the next stage
    /// with its message, or, after the last stage, completes the mission.
    /// </summary>
    public void CheckMission(int mission)
    {
        if (mission != missionNumber || finished)
        {
            return;
        }

        if (missionItem[mission].countMission > 0)
        {
            missionItem[mission].countMission--;
            stage++;
            MissionItem item = missionItem[mission];
            if (stage == 1)
            {
                ShowMassages(item.middle1MassageMission, item.middle1MassageMissionEn, 1);
            }
            else if (stage == 2)
            {
                ShowMassages(item.middle2MassageMission, item.middle2MassageMissionEn, 1);
            }
            else
            {
                ShowMassages(item.middle3MassageMission, item.middle3MassageMissionEn, 1);
            }
            StartStage();
            return;
        }

        finished = true;
        // The spawner's own closing lines come at 2 and 3 seconds; the mission's end follows them.
        ShowMassages(missionItem[mission].endMassageMission, missionItem[mission].endMassageMissionEn, 3 + massageTime);
        if (gameData != null && mission + 1 < gameData.mission.Length)
        {
            gameData.MissionSaveStoryMode(mission + 1);
        }
        StartCoroutine(FinishMission());
    }

    // Starts the spawner of the current stage; the stage's place marker shows alone.
    private void StartStage()
    {
        MissionItem mission = missionItem[missionNumber];
        WaveSpawnerStory spawner = mission.waveSpawner[stage];
        spawner.storyMNG = this;
        spawner.missionNumber = missionNumber;
        spawner.gameObject.SetActive(true);
        spawner.startSpawner = true;

        if (mission.goMissionPlace != null)
        {
            for (int i = 0; i < mission.goMissionPlace.Length; i++)
            {
                if (mission.goMissionPlace[i] != null)
                {
                    mission.goMissionPlace[i].SetActive(i == stage);
                }
            }
        }
    }

    private IEnumerator FinishMission()
    {
        yield return new WaitForSeconds(finishDelay);
        // The player may have landed and ended the mission already.
        if (gameController != null && !(gameController.gameOverPanel != null && gameController.gameOverPanel.activeSelf))
        {
            gameController.GameFinished();
        }
    }

    // The lines of a message go to the two message lines in turn, a pair every massageTime seconds.
    private void ShowMassages(string[] farsi, string[] english, int delay)
    {
        string[] lines = ObscuredPrefs.GetString("locale") == "Farsi" ? farsi : english;
        if (lines == null)
        {
            return;
        }
        for (int i = 0; i < lines.Length; i++)
        {
            int second = delay + (i / 2) * massageTime;
            StartCoroutine(i % 2 == 0 ? TextMassageOne(lines[i], second) : TextMassageTwo(lines[i], second));
        }
    }

    private IEnumerator ShowLine(Text line, string massage, int second)
    {
        yield return new WaitForSeconds(second);
        if (line == null)
        {
            yield break;
        }
        string shown = Fa.faConvert(massage);
        if (massagePanel != null)
        {
            massagePanel.SetActive(true);
        }
        line.text = shown;

        yield return new WaitForSeconds(massageTime);
        // A later message may have taken the line meanwhile.
        if (line.text == shown)
        {
            line.text = string.Empty;
            if ((textMassageOne == null || textMassageOne.text == string.Empty)
                && (textMassageTwo == null || textMassageTwo.text == string.Empty))
            {
                HideMassages();
            }
        }
    }

    private void HideMassages()
    {
        if (textMassageOne != null)
        {
            textMassageOne.text = string.Empty;
        }
        if (textMassageTwo != null)
        {
            textMassageTwo.text = string.Empty;
        }
        if (massagePanel != null)
        {
            massagePanel.SetActive(false);
        }
    }
}
