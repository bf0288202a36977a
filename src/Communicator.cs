/*
 * A plain C# singleton that holds session state shared by scripts across scene loads: level and
 * scene ids, kill, headshot and bullet counters, timing, clip count, connectivity and spin flags.
 * It also holds lookup tables that turn level and vehicle ids into tuning values. It is not a
 * MonoBehaviour, so it lives as long as the static reference does. GetInstance creates it on first
 * use, and DestroyInstance drops it so the next GetInstance starts from default values.
 */
using UnityEngine;
public class Communicator{

    public static Communicator instance;
    public int level;
    public int gameState;
    public float startTime;
    public float levelTime;
    public int totalHeadshots;
    public int totalKills;
    public int totalBullets;
    public int currentClipCount;
	public int targetHealth=100;
    public bool isInternetWorking;
    public bool doneSpinning;
    public bool didSpin;
    public int sceneId;
    public float senstivityValue = 0.5f;
    public int prizeValue=10;
    /// <summary>
    /// Private, so new objects come only from GetInstance.
    /// </summary>
    private Communicator()
    {    
    }
    //Singleton Instance for accessing 
    public static Communicator GetInstance()
    {
        if (instance == null)
        {
            instance = new Communicator();
        }
        return instance;
    }
    //Destroys the singleton object
    public void DestroyInstance()
    {
        // Scripts that still hold the old object keep using it; only later GetInstance calls get a
        // new one.
        instance = null;
    }
   
    public void SaveDataToObject()
    {

    }
    /// <summary>
    /// Returns 3.5 for ids 0, 2, 4, 6 and 7 and 2 for every other id, including negative ids and
    /// ids above 9.
    /// </summary>
    public float GetDistanceForCurrentLevel(int id)
    {

        switch (id)
        {
            case 0:
                return 3.5f;
                

            case 1:

                return 2f;
                
            case 2:

                return 3.5f;
                
            case 3:

                return 2f;
                
            case 4:

                return 3.5f;
                
            case 5:

                return 2f;
                
            case 6:

                return 3.5f;
                 
            case 7:

                return 3.5f;
                 
            case 8:

                return 2f;
                  
            case 9:

                return 2f;
                    
            default:
                return 2f;
                    

        }
    }
    public int GetFOVLimit()
    {
        // Reads the saved selectedVehicleId, or 0 if none was saved. Ids 0 to 4 give 40, 30, 20,
        // 10 and 2, and any other id gives 99.
        switch (PlayerPrefs.GetInt("selectedVehicleId", 0))
        {
            case 0:
                return 40;
                
            case 1:
                return 30;
                   
            case 2:
                return 20;
                   
            case 3:
                return 10;
                   
            case 4:
                return 2;
                    
            default:
                return 99;
                   
        }
    }
    /// <summary>
    /// Returns nothing; the result is written to level and sceneId. Indices 0 to 27 map to pairs in
    /// which sceneId is 2 or 3, and each level 0 to 13 appears once with each scene. For example,
    /// index 10 gives level 5 in scene 3, and index 14 gives level 5 in scene 2. Any other index
    /// leaves both fields unchanged.
    /// </summary>
    public void GetLevelIds(int levelId)
    {
        switch (levelId)
        {
            case 0:
                level=0;
                sceneId = 2;
                break;
            case 1:
                level = 0;
                sceneId = 3;
                break;
            case 2:
                level = 1;
                sceneId = 2;
                break;
            case 3:
                level = 2;
                sceneId = 2;
                break;
            case 4:
                level = 1;
                sceneId = 3;
                break;
            case 5:
                level = 3;
                sceneId = 2;
                break;
            case 6:
                level = 2;
                sceneId = 3;
                break;
            case 7:
                level = 3;
                sceneId = 3;
                break;
            case 8:
                level = 4;
                sceneId = 3;
                break;
            case 9:
                level = 4;
                sceneId = 2;
                break;
            case 10:
                level = 5;
                sceneId = 3;
                break;
            case 11:
                level = 6;
                sceneId = 3;
                break;
            case 12:
                level = 7;
                sceneId = 3;
                break;
            case 13:
                level = 8;
                sceneId = 3;
                break;
            case 14:
                level = 5;
                sceneId = 2;
                break;
            case 15:
                level = 9;
                sceneId = 3;
                break;
            case 16:
                level = 6;
                sceneId = 2;
                break;
            case 17:
                level = 10;
                sceneId = 3;
                break;
            case 18:
                level = 7;
                sceneId = 2;
                break;
            case 19:
                level = 11;
                sceneId = 3;
                break;
            case 20:
                level = 8;
                sceneId = 2;
                break;
            case 21:
                level = 12;
                sceneId = 3;
                break;
            case 22:
                level = 9;
                sceneId = 2;
                break;
            case 23:
                level = 10;
                sceneId = 2;
                break;
            case 24:
                level = 11;
                sceneId = 2;
                break;
            case 25:
                level = 12;
                sceneId = 2;
                break;
            case 26:
                level = 13;
                sceneId = 2;
                break;
            case 27:
                level = 13;
                sceneId = 3;
                break;
        }
    }
}
