using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameScene_set : MonoBehaviour
{
    public Image setImage;
    public Toggle toggle;
    // Start is called before the first frame update

   
    void Start()
    {
        SetMusic.InitSetImagePos();
        toggle.isOn = SettingScene.isUseShield;
    }

    // Update is called once per frame
    void Update()
    {
        judgeHudunIsUsing();
    }

    /// <summary>
    /// Pausing blocks bottle taps, stops time and pauses music, then shows the settings panel.
    /// </summary>
    public void setCallBack()
    {
        OnCollision.isCanOnclick = false;
        AllStaticDataMiddle.isOpenBGM = false;
        Time.timeScale = 0;
        setImage.transform.position = SetMusic._vect1;
        GameScene.initVedio();
    }

    public void returnCallBack()
    {
        Time.timeScale = 1;
        setImage.transform.position = SetMusic._vect2;    
        // Restores music from the player's choice; any isChangeBGM other than 0 or 1 leaves
        // isOpenBGM unchanged.
        if (AllStaticDataMiddle.isChangeBGM == 1)
        {
            AllStaticDataMiddle.isOpenBGM = true;
        }
        else if (AllStaticDataMiddle.isChangeBGM == 0)
        {
            AllStaticDataMiddle.isOpenBGM = false;
        }
        GameScene.initVedio();
        
    }

    public void reStartCallBack()
    {

    }

    /// <summary>
    /// Runs every frame, paused too, so the shield setting follows the toggle immediately.
    /// </summary>
    void judgeHudunIsUsing()
    {
        if(toggle.isOn)
        {
            SettingScene.isUseShield = true;
        }
        else
        {
            SettingScene.isUseShield = false;
        }
    }
}
