using UnityEngine;
using UnityEngine.SceneManagement;

public class PaiHangBangScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Btn_returnCallBack()
    {
        // Always turns music on, whatever isChangeBGM says.
        AllStaticDataMiddle.isOpenBGM = true;
        SceneManager.LoadScene("StartGameScene");
    }
}
