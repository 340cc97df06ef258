/*
 * Animates a prompt object from its Start position: after a 60-frame wait it rises and shrinks
 * each frame, then destroys its own GameObject.
 */
using UnityEngine;

public class SDKLoadingFail : MonoBehaviour
{
    public int i;
    public Vector3 vec;
    public float Fx = 1; public float Fy = 1;
    
    // Start is called before the first frame update
    void Start()
    {
        vec = this.gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        i++;
        changeTishiKaungVec();
    }

    //提示框做缩小移动动画
    void changeTishiKaungVec()
    {
        // Frames 61–159 make 99 steps: y climbs 495 units in total and scale falls from 1 to about
        // 0.01, and at frame 160 the object is destroyed.
        if (i > 60 && i < 160)
        {
            vec.y += 5;
            this.gameObject.transform.position = vec;
            Fx -= 0.01f; Fy -= 0.01f;
            this.gameObject.transform.localScale = new Vector3(Fx, Fy, 1);
            Debug.Log(Fx + "..." + Fy);
           
        }
        else if (i >= 160)
        {
            i = 0;
            deleteTishiKuang();
        }
    }

    //删除提示框
    void deleteTishiKuang()
    {
        Destroy(this.gameObject);
    }
}
