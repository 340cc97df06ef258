/*
 * Holds static references to the scene's audio objects, found by name, so other classes can play
 * sounds through static methods without a reference to this component. Start looks them up and
 * sets the sound button's sprite. The button callback flips the shared sound flags in
 * AllStaticDataMiddle and pauses or resumes the background music. It also fills two positions that
 * SettingScene uses to swap panels on and off screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMusic : MonoBehaviour
{
    public static GameObject obj_BGM;//背景音乐
    public static GameObject objBtn_BGM1;//为第一个按钮音乐
    public static GameObject objBtn_BGM2;//为第二个按钮音乐
    public static GameObject objBtn_BGM3;//为第三个按钮音乐
    public static GameObject objBtn_BGM4;//为第四个按钮音乐
    public static GameObject objBtn_Button_viode;
    public Sprite video_open, video_off;

    public static Vector3 _vect1;
    public static Vector3 _vect2;
    // Use this for initialization
    void Start()
    {
        initBGM();
        initVedio_Btn_image();
    }

    //获得音乐组件
    public static void initBGM()
    {
        // GameObject.Find matches active objects only. These static fields keep whatever was found
        // until initBGM runs again, so every static Play method depends on this lookup having
        // happened.
        obj_BGM = GameObject.Find("audio_bgm");
        objBtn_BGM1 = GameObject.Find("button_audio");
        objBtn_BGM2 = GameObject.Find("video_click");
        objBtn_BGM3 = GameObject.Find("video_collision");
        objBtn_BGM4 = GameObject.Find("video_gameOver");
        objBtn_Button_viode = GameObject.Find("Button_viode");
    }

    private void initVedio_Btn_image()
    {
        if (AllStaticDataMiddle.isOpenBtn_BGM)
        {
            objBtn_Button_viode.GetComponent<Image>().sprite = video_open;
        }
        else
        {
            objBtn_Button_viode.GetComponent<Image>().sprite = video_off;
        }
    }

    //初始化Toggle
    private void InitToggleIson()
    {

    }

    void FixedUpdate()
    {

    }

    //Button_vedio按钮回调
    public void Btn_video_callBack()
    {
        // One flag drives both the button sounds and the music here. Turning it off also clears
        // isOpenBGM and stores isChangeBGM 0, which StartGameScene later reads to restore the
        // music state.
        if (AllStaticDataMiddle.isOpenBtn_BGM)
        {
            AllStaticDataMiddle.isOpenBtn_BGM = false;
            AllStaticDataMiddle.isOpenBGM = false;
            objBtn_Button_viode.GetComponent<Image>().sprite = video_off;
            obj_BGM.GetComponent<AudioSource>().Pause();
            AllStaticDataMiddle.isChangeBGM = 0;
        }
        else
        {
            AllStaticDataMiddle.isOpenBtn_BGM = true;
            AllStaticDataMiddle.isOpenBGM = true;
            objBtn_Button_viode.GetComponent<Image>().sprite = video_open;
            obj_BGM.GetComponent<AudioSource>().Play();
            AllStaticDataMiddle.isChangeBGM = 1;
        }
    }

    //播放按钮1的音乐
    public void playBtn_BGM1()
    {
        if (AllStaticDataMiddle.isOpenBtn_BGM)
        {
            objBtn_BGM1.GetComponent<AudioSource>().Play();
        }
    }
    //播放按钮2的音乐
    public static void PlayBtn_BGM2()
    {
        // Unlike playBtn_BGM1, which does nothing when sound is off, this pauses the source so a
        // clip that is already playing stops.
        if (AllStaticDataMiddle.isOpenBtn_BGM)
        {
            objBtn_BGM2.GetComponent<AudioSource>().Play();
        }
        else
        {
            objBtn_BGM2.GetComponent<AudioSource>().Pause();
        }
    }
    //播放按钮3的音乐
    public static void PlayBtn_BGM3()
    {
        if (AllStaticDataMiddle.isOpenBtn_BGM)
        {
            objBtn_BGM3.GetComponent<AudioSource>().Play();
        }
        else
        {
            objBtn_BGM3.GetComponent<AudioSource>().Pause();
        }
    }
    //播放按钮4的音乐
    public static void PlayBtn_BGM4()
    {
        if (AllStaticDataMiddle.isOpenBtn_BGM)
        {
            objBtn_BGM4.GetComponent<AudioSource>().Play();
        }
        else
        {
            objBtn_BGM4.GetComponent<AudioSource>().Pause();
        }
    }



    public static void InitSetImagePos()
    {
        // _vect1 is the on-screen origin and _vect2 an off-screen point at x 10000; SettingScene
        // moves panels between the two.
        _vect1.x = 0; _vect1.y = 0; _vect1.z = 0;
        _vect2.x = 10000; _vect2.y = 0; _vect2.z = 0;
    }

}
