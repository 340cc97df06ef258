using UnityEngine;
using UnityEngine.SceneManagement;


public class GameScene : MonoBehaviour
{
    public static GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        // obj must be found here before any initVedio call; initVedio dereferences it without a
        // check.
        obj = GameObject.Find("audio_bgm");
        initVedio();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        
    }

    public static void initVedio()
    {
        if (AllStaticDataMiddle.isOpenBGM)
        {
            // Play(1) is the delayed overload, so playback starts after a delay.
            obj.GetComponent<AudioSource>().Play(1);
        }
        else
        {
            obj.GetComponent<AudioSource>().Pause();
        }
    }
}
