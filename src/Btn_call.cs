using UnityEngine;

public class Btn_call : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// On the TapTap path nothing happens; otherwise this acts as the replay button.
    /// </summary>
    public void Btn2_TGSDKCallBack()
    {
        if (SDKManage.isTapTap)
        {
        }
        else
        {
            GameOver.Btn_again_callback();
        }
    }

    /// <summary>
    /// On the TapTap path nothing happens; otherwise this grants the doubled reward.
    /// </summary>
    public void Btn_TGSDKCallBack()
    {
        if (SDKManage.isTapTap)
        {
        }
        else 
        {
            GameOver.Btn_start_callback();
        }
    }
}
