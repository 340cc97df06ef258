/*
 * Keeps static state that outlives scene loads: music switches, best score, shield count, starting
 * lives and the slow-down reference speed. savePlayerData takes the shield count, and the score
 * when it equals or beats the best, from Score and writes both to PlayerPrefs. initPlayerAllData
 * reads them back and seeds a missing key with 0. DelayToInvokeDo only runs when a MonoBehaviour
 * starts it with StartCoroutine.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AllStaticDataMiddle : MonoBehaviour
{

    public static bool isOpenBGM = true;
    public static bool isOpenBtn_BGM = true;
    /// <summary>
    /// Other scenes read 1 as music on and 0 as music off when play resumes; any other value leaves
    /// isOpenBGM as it was.
    /// </summary>
    public static int isChangeBGM = 1;

    public static int PlayerScore;
    public static int PlayerHudun;
    public static int PlayerMaxValue;
    public static int PlayerLive = 3;
    public static float jiansuSpeedvalue;
    public static bool isRandomTool = true;
  
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void savePlayerData()
    {
        PlayerHudun = Score.hudunValue;
        if(Score.scoreValue>= PlayerMaxValue)
        {
            PlayerMaxValue = Score.scoreValue;
        }

        PlayerPrefs.SetInt("maxVaule", PlayerMaxValue );

        PlayerPrefs.SetInt("playerHudun", PlayerHudun);
    }

    public static void initPlayerAllData()
    {
        if (PlayerPrefs.HasKey("maxVaule"))
        {
            PlayerMaxValue = PlayerPrefs.GetInt("maxVaule");
        }
        else
        {
            PlayerPrefs.SetInt("maxVaule", 0);
        }

        if (PlayerPrefs.HasKey("playerHudun"))
        {
            PlayerHudun = PlayerPrefs.GetInt("playerHudun");
        }
        else
        {
            PlayerPrefs.SetInt("playerHudun", 0);
        }


    }

    public static IEnumerator DelayToInvokeDo(Action action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        action();
    }

    public static void initGameSceneDaoju()
    {
        ToolsPrefabs.isHuifu = false;
        ToolsPrefabs.isWudi = false;
        ToolsPrefabs.isJiansu = false;
    }
}
