/*
 * Drives the in-game HUD and the game-over panel from static score, life, shield and best-score
 * values that other classes read and write. Awake loads those values. Every FixedUpdate then
 * rewrites the texts and heart sprites and checks Time.timeScale to decide whether the game-over
 * panel is shown. Running out of lives pauses time, which in the same step moves the panel on
 * screen and fills in the final score and reward.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using LitJson;

public class Score : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can change the score and lives directly; Awake overwrites them each
    /// time this component loads.
    /// </summary>
    public static int scoreValue = 0;
    public static int liveValue = 3;
    public static int hudunValue = 0;
    public static int MaxValue = 0;
    public static int score_num = 0; //gameover界面得分
    public static int reward_num = 0; //gameOver界面便石奖励
    public Text reward_number;
    public Text score_number;
    public Text scoreText;
    public Text liveText;
    public Text hudunText;
    public Text MaxText;
    public Image gameOver_bg;
    public Image image1, image2, image3, image4, image5;

    [SerializeField]
    public List<Transform> ALLxin_xin = new List<Transform>();

    // Use this for initialization
    void Start()
    {
    }

    void Awake()
    {
        scoreValue = AllStaticDataMiddle.PlayerScore;
        liveValue = AllStaticDataMiddle.PlayerLive;
        hudunValue = PlayerPrefs.GetInt("playerHudun");
        MaxValue = PlayerPrefs.GetInt("maxVaule");
    }


    void FixedUpdate()
    {
        setText();
        setLiveImage();
        // setText has already run above, so a pause caused by zero lives is seen in this same
        // step. An x of 11000 hides the panel by moving it off screen rather than disabling it.
        if (Time.timeScale == 1)
        {
            gameOver_bg.transform.position = new Vector3(11000, 0, 0);
            OnCollision.isCanOnclick = true;
        }
        else
        {
            OnCollision.isCanOnclick = false;
            setGameOverData();
            gameOver_bg.transform.position = new Vector3(0, 0, 0);
        }
    }


    private void setText()
    {
        scoreText.text = scoreValue.ToString();
        liveText.text = liveValue.ToString();
        hudunText.text = hudunValue.ToString();
        MaxText.text = MaxValue.ToString();

        // Lives at or below zero end the run: time is paused, the game-over sound plays and the
        // background music flag is cleared.
        if (liveValue <= 0)
        {
            GamePause();
            SetMusic.PlayBtn_BGM4();
            AllStaticDataMiddle.isOpenBGM = false;
            GameScene.initVedio();
        }
    }

    private void setLiveImage()
    {
        // With n lives, the first n heart images get the ALLxin_xin[1] sprite and the rest get the
        // [0] sprite. For example, 2 sets image1 and image2 to [1] and image3 to [0]. Values
        // outside 0–3 leave the sprites as they were.
        switch (liveValue)
        {
            case 0:
                image3.GetComponent<Image>().sprite = ALLxin_xin[0].GetComponent<Image>().sprite;
                image2.GetComponent<Image>().sprite = ALLxin_xin[0].GetComponent<Image>().sprite;
                image1.GetComponent<Image>().sprite = ALLxin_xin[0].GetComponent<Image>().sprite;
                break;
            case 1:
                image3.GetComponent<Image>().sprite = ALLxin_xin[0].GetComponent<Image>().sprite;
                image2.GetComponent<Image>().sprite = ALLxin_xin[0].GetComponent<Image>().sprite;
                image1.GetComponent<Image>().sprite = ALLxin_xin[1].GetComponent<Image>().sprite;
                break;
            case 2:
                image3.GetComponent<Image>().sprite = ALLxin_xin[0].GetComponent<Image>().sprite;
                image2.GetComponent<Image>().sprite = ALLxin_xin[1].GetComponent<Image>().sprite;
                image1.GetComponent<Image>().sprite = ALLxin_xin[1].GetComponent<Image>().sprite;
                break;
            case 3:
                image3.GetComponent<Image>().sprite = ALLxin_xin[1].GetComponent<Image>().sprite;
                image2.GetComponent<Image>().sprite = ALLxin_xin[1].GetComponent<Image>().sprite;
                image1.GetComponent<Image>().sprite = ALLxin_xin[1].GetComponent<Image>().sprite;
                break;
        }
    }
    

    //游戏暂停
    private void GamePause()
    {
        Debug.Log("游戏暂停");
        Time.timeScale = 0;
    }
    //游戏继续
    public static void GameGoOn()
    {
        Debug.Log("游戏继续！");
        Time.timeScale = 1f;
    }

    /// <summary>
    /// 设置GameOver界面的数据
    /// </summary>
    private void setGameOverData()
    {
        score_num = scoreValue;
        reward_num = getRewards_numberForJson();
        reward_number.text = reward_num + "";
        score_number.text = score_num + "";
    }


    /// <summary>
    /// 从分数得到奖励
    /// </summary>
    /// <returns></returns>
    private int getRewards_numberForJson()
    {
        // Maps score bands to rewards: 0 gives 0, 1–50 gives 1, 51–300 gives 2, 301–600 gives 4,
        // and anything above 600 gives 6. A negative score matches none of the bands and also
        // falls through to 6.
        int number = 0;
        if (scoreValue == 0)
        {
            number = 0;
        }
        else if (scoreValue > 0 && scoreValue <= 50)
        {
            number = 1;
        }
        else if (scoreValue > 50 && scoreValue <= 300)
        {
            number = 2;
        }
        else if (scoreValue > 300 && scoreValue <= 600)
        {
            number = 4;
        }
        else if (scoreValue > 600 && scoreValue <= 1000)
        {
            number = 6;
        }
        else
        {
            number = 6;
        }
        return number;
    }
}
