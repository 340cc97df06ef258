/*
 * Start menu: on start it sets the music flag from the stored choice and plays or pauses the
 * background track. Its buttons load the game, settings or ranking scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGameScene : MonoBehaviour
{
    public GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        obj = GameObject.Find("audio_bgm");
        initVedio();
    }

    void FixedUpdate()
    {

    }

    private void initVedio()
    {
        // An isChangeBGM of 1 or 0 overrides isOpenBGM; any other value keeps its current setting.
        if(AllStaticDataMiddle.isChangeBGM == 1)
        {
            AllStaticDataMiddle.isOpenBGM = true;
        }else  if(AllStaticDataMiddle.isChangeBGM == 0)
        {
            AllStaticDataMiddle.isOpenBGM = false;
        }

        if (AllStaticDataMiddle.isOpenBGM)
        {
            obj.GetComponent<AudioSource>().Play(1U);
        }
        else
        {
            obj.GetComponent<AudioSource>().Pause();
        }
    }

    //1.开始游戏按钮回调函数，跳转场景
    public void EnterGameScene()
    {
        // LoadScene finishes on the next frame, so the data reset below still happens before the
        // new scene's Awake methods, such as Score's, read it.
        SceneManager.LoadScene("GameScene");
        AllStaticDataMiddle.initPlayerAllData();
    }

    //2.跳转设置场景
    public void EnterSettingScene()
    {
        AllStaticDataMiddle.isOpenBGM = false;
        SceneManager.LoadScene("SetScene");
    }

    //3.跳转排行榜场景
    public void EnterPaihangScene()
    {
        AllStaticDataMiddle.isOpenBGM = false;
        SceneManager.LoadScene("PaiHangBangScene");
    }


}
