/*
 * Inspector-serializable mission description: a name and count, wave spawners, a mission object,
 * per-stage message arrays, target places and a player respawn transform.
 */
using UnityEngine;

[System.Serializable]
public struct MissionItem
{
    public string missionName;
    public int countMission;
    public WaveSpawnerStory[] waveSpawner;
    public GameObject missionOBJ;
    /// <summary>
    /// TextArea(3,5) makes each string element of the array below edit as a box of three to five
    /// lines in the Inspector; every message array is followed by a twin whose name ends in En.
    /// </summary>
    [TextArea(3,5)]
    public string[] firstMassageMission;
    [TextArea(3,5)]
    public string[] firstMassageMissionEn;
    [TextArea(3,5)]
    public string[] middle1MassageMission;
    [TextArea(3,5)]
    public string[] middle1MassageMissionEn;
    [TextArea(3,5)]
    public string[] middle2MassageMission;
    [TextArea(3,5)]
    public string[] middle2MassageMissionEn;
    [TextArea(3,5)]
    public string[] middle3MassageMission;
    [TextArea(3,5)]
    public string[] middle3MassageMissionEn;
    [TextArea(3,5)]
    public string[] endMassageMission;
    [TextArea(3,5)]
    public string[] endMassageMissionEn;
    public GameObject[] goMissionPlace;
    public Transform playerRespawnLocation;
}
