/*
 * Shows a loading panel with a simulated progress count and then opens the game scene.
 * showLoadingScene picks one of two backgrounds, moves the panel into view and sets isOpenLoad.
 * After that, every third Update adds one to the count. About 300 frames later, once the count is
 * 100, the next tick clears the power-up flags and loads GameScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public GameObject loadingPanel;
    public Slider slider;
    public int text_num;
    /// <summary>
    /// Static, so this frame counter keeps its value across scene loads; Start does not reset it.
    /// </summary>
    public static int time = 0;
    public static bool isOpenLoad;
    public Text text_t;
    public Sprite image_bg1;
    public Sprite image_bg2;
    // Start is called before the first frame update
    void Start()
    {
        text_num = 0;
        isOpenLoad = false;
        SetMusic.InitSetImagePos();
    
    }

    // Update is called once per frame
    void Update()
    {
        if(isOpenLoad)
        {
            judgeChangeProgress();
        }
    }

    void judgeChangeProgress()
    {
        time++;
        if (time == 3)
        {
            time = 0;
            changeSlidevalue();
        }
    }

    void changeSlidevalue()
    {
        if (text_num < 100)
        {
            text_num++;
            slider.value = text_num;
            text_t.text = text_num.ToString();
        }
        else
        {
            AllStaticDataMiddle.initGameSceneDaoju();
            SceneManager.LoadScene("GameScene");
        }
    }

    void randomLoadBg()
    {
        // The int overload excludes the upper bound, so only 1 or 2 can come out.
        int random_BgImage = UnityEngine.Random.Range(1, 3);
        Debug.Log(random_BgImage);
        if (random_BgImage == 1)
        {
            loadingPanel.GetComponent<Image>().sprite = image_bg1;
        }
        else if (random_BgImage == 2)
        {
            loadingPanel.GetComponent<Image>().sprite = image_bg2;
        }
    }


     public void showLoadingScene()
    {
        randomLoadBg();
        loadingPanel.transform.position = new Vector3(96, 192, 0);
        isOpenLoad = true;
    }
}
