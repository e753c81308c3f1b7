using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManger : MonoBehaviour
{
    public static LevelManger ins;      // The LevelSelection scene's LevelManger
    public int totalLevels = 2;         // Number of Levels, as many as GamePlay._Levels

    void Awake()
    {
        ins = this;
    }

    public void SelectLevel(int level)      // Level Button
    {
        if (level < 1 || level > totalLevels)       // GamePlay reads _Levels[CurrentLevel - 1]
        {
            return;
        }
        PlayerPrefs.SetInt("CurrentLevel", level);      // Read by GamePlay.Awake
        SceneManager.LoadScene("MainScene");        // Open the Level
    }

    public void LevelCompleted(int stars)       // Called by GamePlay.NextLevel
    {
        int level = PlayerPrefs.GetInt("CurrentLevel");
        PlayerPrefs.SetInt("Stars" + level, stars);     // Keep the Stars of this Level
        if (level < totalLevels)
        {
            PlayerPrefs.SetInt("CurrentLevel", level + 1);      // Move on to the next Level
        }
    }
}
