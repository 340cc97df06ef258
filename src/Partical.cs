/*
 * Shows or hides the screen-frame effects for the slow-down and invincibility on every frame,
 * based on its own static flags and the ToolsPrefabs state. A frame is shown by moving its two
 * particle systems to the origin and hidden by moving them to x 10000, not by stopping them. The
 * one-shot helpers play an effect at vecPos and pause it half a second later through
 * DelayToInvokeDo.
 */
using UnityEngine;

public class Partical : MonoBehaviour
{
    public static Vector3 vecPos;
    public static int isCopyPart;
    public static bool isParticle_jiansuKuang;
    public static bool isParticle_wudiKuang;

    public ParticleSystem jiansuAni;
    public ParticleSystem jiaxieAni;
    public ParticleSystem wudiAni;
    public ParticleSystem xiaochuAni;
    public ParticleSystem jiansukuangAni1;
    public ParticleSystem wudikuangAni1;
    public ParticleSystem jiansukuangAni2;
    public ParticleSystem wudikuangAni2;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        judgePart();
    }

    void judgePart()
    {
        // Both flags must be true; if either is false, the frame is hidden.
        if(isParticle_jiansuKuang && ToolsPrefabs.isJiansu)
        {
            copyAndDeleteParticle_jiansu1();
            copyAndDeleteParticle_jiansu2();
        }
        else
        {
            pasuePart_jiansu1();
            pasuePart_jiansu2();
        }

        if (isParticle_wudiKuang && ToolsPrefabs.isWudi)
        {
            copyAndDeleteParticle_wudi1();
            copyAndDeleteParticle_wudi2();
        }
        else
        {
            pasuePart_wudi1();
            pasuePart_wudi2();
        }
    }

    void copyAndDeleteParticle_xiaochu()
    {
        Debug.Log("播放消除的特效");
        isCopyPart = 0;
    }
    void copyAndDeleteParticle_jiansu()
    {
        // vecPos must be set before this call; the system is moved first so that it plays at that
        // point.
        jiansuAni.GetComponent<Transform>().position = vecPos;
        jiansuAni.GetComponent<ParticleSystem>().Play();

        isCopyPart = 0;
        // The coroutine runs on this component, so if the component is disabled or destroyed
        // within 0.5 s, the pause never happens.
        StartCoroutine(AllStaticDataMiddle.DelayToInvokeDo(pasuePart_jiansu, 0.5f));

     
    }
    void copyAndDeleteParticle_huifu()
    {
        jiaxieAni.GetComponent<Transform>().position = vecPos;
        jiaxieAni.GetComponent<ParticleSystem>().Play();
        isCopyPart = 0;
        StartCoroutine(AllStaticDataMiddle.DelayToInvokeDo(pasuePart_huifu, 0.5f));
    }
    void copyAndDeleteParticle_wudi()
    {
        // Unlike the jiansu and huifu helpers, this only moves the system; it neither plays it nor
        // schedules a pause.
        wudiAni.GetComponent<Transform>().position = vecPos;
        isCopyPart = 0;
    }

    void copyAndDeleteParticle_jiansu1()
    {
        jiansukuangAni1.GetComponent<Transform>().position = new Vector3(0,0,0);
    }
    void copyAndDeleteParticle_jiansu2()
    {
        jiansukuangAni2.GetComponent<Transform>().position = new Vector3(0, 0, 0);
    }

    void copyAndDeleteParticle_wudi1()
    {
        wudikuangAni1.GetComponent<Transform>().position = new Vector3(0, 0, 0);
    }

    void copyAndDeleteParticle_wudi2()
    {
        wudikuangAni2.GetComponent<Transform>().position = new Vector3(0, 0, 0);
    }

    void pasuePart_xiaochu()
    {
        xiaochuAni.GetComponent<ParticleSystem>().Pause();
    }

    void pasuePart_jiansu()
    {
        jiansuAni.GetComponent<ParticleSystem>().Pause();    
    }
    void pasuePart_huifu()
    {
        jiaxieAni.GetComponent<ParticleSystem>().Pause();     
    }
    void pasuePart_wudi()
    {
        wudiAni.GetComponent<ParticleSystem>().Pause();
    }

    void pasuePart_wudi1()
    {
        // At x 10000 the system is out of view but still running, so showing it again only takes a
        // move back to the origin.
        wudikuangAni1.transform.position = new Vector3(10000,0,0);
    }

    void pasuePart_wudi2()
    {
        wudikuangAni2.transform.position = new Vector3(10000, 0, 0);
    }

    void pasuePart_jiansu1()
    {
        jiansukuangAni1.transform.position = new Vector3(10000, 0, 0);
    }

    void pasuePart_jiansu2()
    {
        jiansukuangAni2.transform.position = new Vector3(10000, 0, 0);
    }


}
