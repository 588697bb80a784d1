/*
 * Turns on the selected level's data object when enabled and, in Start, passes it to
 * GameManager.SetLevelData; sv_ilevelSelected is 1-based, so level 1 uses element 0.
 * GameManager.staticscript must already be set by then.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager staticscript;

    public GameObject[] mg_levelDataArray;
    public int mi_levelSelected;
    public bool mb_istestLevel;

    void OnEnable()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
        ActivateLevel();
    }

    void OnDisable()
    {
        if(staticscript != null)
        {
            staticscript = null;
        }
    } // OnDisable

    void ActivateLevel()
    {
        mg_levelDataArray[StaticVariables.sv_ilevelSelected -1].SetActive(true);
    } // ActivateLevel

    void Start()
    {
        SendLevelData();
    } // Start

    void SendLevelData()
    {
        GameManager.staticscript.SetLevelData(mg_levelDataArray[StaticVariables.sv_ilevelSelected -1]);
    } // SendLevelData
}
