using UnityEngine;

public class ParticleClick : MonoBehaviour
{
    public float time;
    public static Transform trans;

    // Start is called before the first frame update
    void Start()
    {

        // A looping system makes this -1: it has no end, so it is not destroyed on a timer.
        time = ParticleSystemLength();
        if (time >= 0)
        {
            Invoke("DestroySelf", time);
        }

        print(ParticleSystemLength());
    }

    // Update is called once per frame
    void Update()
    {

    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }

    public static void createPart()
    {
        // Uses the static trans, which must be set first; the child name must match exactly.
        trans.Find("asdasd").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// The longest delay plus lifetime or duration across enabled child systems; disabled ones are
    /// skipped.
    /// </summary>
    float ParticleSystemLength()
    {
        ParticleSystem[] aParticleSys = transform.GetComponentsInChildren<ParticleSystem>();
        float ret = .0f;
        foreach(ParticleSystem cParticleSys in aParticleSys)
        {
            if(!cParticleSys.enableEmission)
            {
                continue;
            }
            if(cParticleSys.loop)
            {
                return -1;
            }
            else
            {
                float startTime = 0;
                // With no continuous emission the length is delay plus lifetime. Example: delay
                // 0.2 and lifetime 1 gives 1.2.
                if (cParticleSys.emissionRate <= 0)
                {
                    startTime = cParticleSys.startDelay + cParticleSys.startLifetime;
                }
                else
                {
                    startTime = cParticleSys.startDelay + Mathf.Max(cParticleSys.duration, cParticleSys.startLifetime);
                }
                if(startTime > ret)
                {
                    ret = startTime;
                }
            }
        }  
            return ret;
    }
}
