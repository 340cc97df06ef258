using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        
    }

    public void returnCallBack()
    {
        Btn_return_callback();
    }

    /// <summary>
    /// Adds the reward to shields before saving, so the saved shield count includes it.
    /// </summary>
    public static void Btn_return_callback()
    {
        Score.hudunValue += Score.reward_num;
        AllStaticDataMiddle.savePlayerData();
        initAllData();
        SceneManager.LoadScene("StartGameScene"); 
    }

    /// <summary>
    /// Restores lives and unfreezes time without resetting the score, so play resumes in the same
    /// run.
    /// </summary>
    public static void Btn_again_callback()
    {
        Time.timeScale = 1;
        Score.liveValue = AllStaticDataMiddle.PlayerLive;
        if (AllStaticDataMiddle.isChangeBGM == 1)
        {
            AllStaticDataMiddle.isOpenBGM = true;
        }
        else if(AllStaticDataMiddle.isChangeBGM==0)
        {
            AllStaticDataMiddle.isOpenBGM = false;
        }
        
        GameScene.initVedio();
    }

    public static void Btn_start_callback()
    {
        // This path pays twice the reward of Btn_return_callback.
        Score.hudunValue += 2 * Score.reward_num;
        AllStaticDataMiddle.savePlayerData();
        initAllData();
        SceneManager.LoadScene("StartGameScene"); 
    }
    
    /// <summary>
    /// Resets lives to the starting count and speed to the first tier of 9.
    /// </summary>
    public static void initAllData()
    {
        Time.timeScale = 1;
        Score.liveValue = AllStaticDataMiddle.PlayerLive;
        Score.scoreValue = 0;
        ToolsPrefabs.speed = 9f;
    }
}
