/*
 * Settings screen: copies a toggle into the static isUseShield on each physics step and swaps the
 * settings and message panels between on-screen and off-screen points.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingScene : MonoBehaviour
{
    public Toggle toggle;
    public Image setImage_bg;
    public Image messageImage_bg;
    public Vector3 vec;
    public Vector3 vec1;
    public static bool isUseShield;
    // Start is called before the first frame update
    void Start()
    {
        // The panel buttons read SetMusic's positions, so those must be filled before any button
        // is pressed; isUseShield starts false again on every visit.
        SetMusic.InitSetImagePos();
        isUseShield = false;
        toggle.isOn = isUseShield;
    }

    void FixedUpdate()
    {
        if (toggle.isOn)
        {
            isUseShield = true;
        }
        else
        {
            isUseShield = false; 
        }
    }


    //Btn_return按钮回调函数
    public void Button_returnCallBack()
    {
        SceneManager.LoadScene("StartGameScene");
    }

    //Button_message按钮回调函数
    public void Button_messageCallBack()
    {
        setImage_bg.transform.position = SetMusic._vect2;
        messageImage_bg.transform.position = SetMusic._vect1;
    }
    //return2按钮回调函数
    public void Button_return2CallBack()
    {
        AllStaticDataMiddle.isOpenBGM = false;
        setImage_bg.transform.position = SetMusic._vect1;
        messageImage_bg.transform.position = SetMusic._vect2;
    }

}
