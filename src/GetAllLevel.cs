/*
 * On start, writes "True" to both unlock keys for groups 0 to 6 and levels 0 to 19, then sets gold
 * to 999999.
 */
using UnityEngine;

public class GetAllLevel : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 20; j++)
            {
                PlayerPrefs.SetString("GameLevelManagerLevelUnlock:GroupID" + i + "LevelID" + j, "True");
                PlayerPrefs.SetString("HunterLevelsManagerLevelUnlock:GroupID" + i + "LevelID" + j, "True");
            }
        }
        PlayerDataManager.inter.gold = 999999;
    }



}
