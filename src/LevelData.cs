/*
 * Per-level settings GameManager.SetLevelData reads: mission type, start pose, parking timers and
 * paths.
 */
using UnityEngine;

public class LevelData : MonoBehaviour 
{
    public e_MissionType enum_missionType;
    public Transform mt_startPosition;
    public float[] mf_timer;
    public int mi_numberOfParkings;
    public GameObject[] mg_parkingPathArray;
}
