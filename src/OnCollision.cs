/*
 * Moves each falling item down by ToolsPrefabs.speed every physics step and handles how it ends: a
 * tap or contact with an object tagged Finish. A tap scores a point, and the wudi, huifu and
 * jiansu tags also set the matching ToolsPrefabs flag. A plain item that reaches Finish costs a
 * shield when shields are in use and one is left, and otherwise a life. The static setToolTime
 * advances shared timers once per call and ends invincibility and the slow-down after 300 calls,
 * while outside a slow-down the speed follows the score in tiers.
 */
using UnityEngine;
using UnityEngine.UI;


public class OnCollision : MonoBehaviour
{
    /// <summary>
    /// Working copy of the position; only y changes, so the item keeps the x it spawned at.
    /// </summary>
    public Vector3 wupinPos;
    /// <summary>
    /// tool_time1 and tool_time3 are static, so all items share one invincibility timer and one
    /// slow-down timer.
    /// </summary>
    public static int tool_time1;
    public int tool_time2;
    public static int tool_time3;

    public Transform jiansuAni;
    public Transform jiaxieAni;
    public Transform wudiAni;
    public Transform xiaochuAni;
    public Transform jiansukuangAni;
    public Transform wudikuangAni;
    public Transform jiansukuangAni1;
    public Transform wudikuangAni1;

    public Transform jiansukuang;
    public Transform wudikuang;
    /// <summary>
    /// The settings panel clears this while it is open, so taps on items are ignored during the
    /// pause.
    /// </summary>
    public static bool isCanOnclick = true;
    // Start is called before the first frame update
    void Start()
    {
        wupinPos = transform.position;
        tool_time2 = 0;
        SetMusic.initBGM();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Items keep moving during a slow-down; only the score tier is skipped, so that
        // setToolTime controls the speed.
        ChangeWupinPos();
        // 根据游戏分数来改变药品下落速度ToolsPrefabs.speed
        if (!ToolsPrefabs.isJiansu)
        {
            judgeISChangeSpeed();
        }
    }

    void ChangeWupinPos()
    {
        // The speed is in units per physics step, not per second: at speed 9 and the default 0.02
        // s step, an item falls 450 units a second.
        wupinPos.y = wupinPos.y - ToolsPrefabs.speed;
        transform.SetPositionAndRotation(wupinPos, transform.rotation);
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Finish")
        {
            SetMusic.PlayBtn_BGM3();
            copyParticle(xiaochuAni);
            Debug.Log(gameObject.tag + " :需要消失的碰撞的物品" + ToolsPrefabs.isWudi);
            // Only a plain item costs anything; power-up tags never do, and nothing is lost while
            // invincible.
            if (!ToolsPrefabs.isWudi&& transform.gameObject.transform.tag != "wudi" && transform.gameObject.transform.tag != "jiansu" && transform.gameObject.transform.tag!= "huifu")
            {
                // Lives never drop below 0, so at 0 the item is simply destroyed. With shields in
                // use, 2 shields and 3 lives, the next two misses use up the shields and the third
                // costs a life.
                if (Score.liveValue > 0)
                {
                    if(SettingScene.isUseShield && Score.hudunValue>0)
                    {
                       Score.hudunValue--;
                    }
                    else
                    {
                        Score.liveValue--;
                    }
                }
            }
            else if (ToolsPrefabs.isWudi)
            {
                Debug.Log("无敌状态下不掉血量");
            }
            // The item is destroyed on any Finish contact, whichever branch ran.
            Destroy(this.gameObject);

        }

    }

    void OnMouseDown()
    {
        if (isCanOnclick)
        {
            AllStaticDataMiddle.isRandomTool = true;
            SetMusic.PlayBtn_BGM2();
            // Each tap adds one point whatever the tag, and this score drives the speed tiers.
            Score.scoreValue++;
            if (this.gameObject.tag == "wudi")
            {
                Debug.Log("点击了无敌药瓶，你是无敌的！");
                ToolsPrefabs.isWudi = true;
                copyParticle(wudiAni);
                Partical.isParticle_wudiKuang = true;
                // Restarts the shared timer, which ToolsPrefabs ticks once per physics step.
                tool_time1 = 0;
            }
            else if (this.gameObject.tag == "huifu")
            {
                Debug.Log("点击了huifu药瓶，你zhengzai！");
                // This has no timer: setToolTime adds one life on its next call and clears the
                // flag, but only while lives are below PlayerLive, so at full lives the flag stays
                // set until a life is lost.
                ToolsPrefabs.isHuifu = true;
                copyParticle(jiaxieAni);
            }
            else if (this.gameObject.tag == "jiansu")
            {
                Debug.Log("点击了jiansu药瓶，你zhengzai！");
                ToolsPrefabs.isJiansu = true;
                copyParticle(jiansuAni);
                // Restarting at 0 makes setToolTime take a new reference on its next call, from
                // the current speed, which may already be reduced.
                tool_time3 = 0;
                Partical.isParticle_jiansuKuang = true;
            }
            else
            {
                copyParticle(xiaochuAni);
            }
            Destroy(this.gameObject);
        }
      
    }

    void judgeISChangeSpeed()
    {
        // The tiers are half-open score ranges: 0–9 gives 9, 10–29 gives 10 and 30–49 gives 11, so
        // a score of 35 sets 11. From 1800 up the speed stays at 28.
        if (Score.scoreValue >= 0 && Score.scoreValue < 10&&!ToolsPrefabs.isJiansu )
        {
            ToolsPrefabs.speed = 9;
        }
        else if (Score.scoreValue >= 10 && Score.scoreValue < 30 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 10;
        }
        else if (Score.scoreValue >= 30 && Score.scoreValue < 50 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 11;
        }
        else if (Score.scoreValue >= 50 && Score.scoreValue < 80 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 12;
        }
        else if (Score.scoreValue >= 80 && Score.scoreValue < 110 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 13;
        }
        else if (Score.scoreValue >= 110 && Score.scoreValue < 140 && !ToolsPrefabs.isJiansu)
        {
           ToolsPrefabs.speed = 14;
        }
        else if (Score.scoreValue >= 140 && Score.scoreValue < 180 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 15;
        }
        else if (Score.scoreValue >= 180 && Score.scoreValue < 220 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 16;
        }
        else if (Score.scoreValue >= 220 && Score.scoreValue < 260 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 17;
        }
        else if (Score.scoreValue >= 260 && Score.scoreValue < 300 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 18;
        }
        else if (Score.scoreValue >= 300 && Score.scoreValue < 330 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 19;
        }
        else if (Score.scoreValue >= 330 && Score.scoreValue < 370 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 20;
        }
        else if (Score.scoreValue >= 370 && Score.scoreValue < 450 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 21;
        }
        else if (Score.scoreValue >= 450 && Score.scoreValue < 600 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 22;
        }
        else if (Score.scoreValue >= 600 && Score.scoreValue < 750 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 22;
        }
        else if (Score.scoreValue >= 750 && Score.scoreValue < 900 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 24;
        }
        else if (Score.scoreValue >= 900 && Score.scoreValue < 1200 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 25;
        }
        else if (Score.scoreValue >= 1200 && Score.scoreValue < 1500 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 26;
        }
        else if (Score.scoreValue >= 1500 && Score.scoreValue < 1800 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 27;
        }
        else if (Score.scoreValue >= 1800 && Score.scoreValue < 2000 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 28;
        }
        else if (Score.scoreValue >= 2000 && !ToolsPrefabs.isJiansu)
        {
            ToolsPrefabs.speed = 28;
        }

    }

    public static void setToolTime()
    {
        // Each call is one tick; invincibility ends on the 300th tick after its last reset.
        if (ToolsPrefabs.isWudi)
        {
            tool_time1++;
            if (tool_time1 >= 300)
            {
                ToolsPrefabs.isWudi = false;
                Partical.isParticle_wudiKuang = false;
                tool_time1 = 0;
            }
        }
        if (ToolsPrefabs.isHuifu && Score.liveValue < AllStaticDataMiddle.PlayerLive)
        {
            Score.liveValue++;
            ToolsPrefabs.isHuifu = false;
        }
        if (ToolsPrefabs.isJiansu)
        {
            tool_time3++;

            Debug.Log(tool_time3 + " = tool_time3");
            // The first tick records the speed to return to.
            if (tool_time3==1)
            {
                AllStaticDataMiddle.jiansuSpeedvalue = ToolsPrefabs.speed;
            }
            // Ticks 2 to 149 take off 0.3 of the reference per 100 ticks while the speed is above
            // 70% of it and at least 9. From 20 it drops 0.06 a tick and reaches about 14 after
            // 100 ticks.
            if (tool_time3 < 150 && tool_time3 > 1 && ToolsPrefabs.speed >= 9 && ToolsPrefabs.speed > AllStaticDataMiddle.jiansuSpeedvalue * 0.7f)
            {
                Debug.Log("执行了一次减速");
                ToolsPrefabs.speed = ToolsPrefabs.speed - ((AllStaticDataMiddle.jiansuSpeedvalue * 0.3f) / 100f);
            }

            // Steps 150 to 299 add back 0.3 of the reference, spread over 150 steps, and stop at
            // the reference, so the speed is full again at the end.
            if (tool_time3 >= 150 && tool_time3 < 300)
            {
                if (ToolsPrefabs.speed <= AllStaticDataMiddle.jiansuSpeedvalue)
                {
                    ToolsPrefabs.speed += (AllStaticDataMiddle.jiansuSpeedvalue * 0.3f) / 150;
                }
                else
                {
                    ToolsPrefabs.speed = AllStaticDataMiddle.jiansuSpeedvalue;
                }
            }


            // Tick 300 ends the effect and resets the counter for the next pickup.
            if (tool_time3 >= 300)
            {
                Partical.isParticle_jiansuKuang = false;
                ToolsPrefabs.isJiansu = false;
                tool_time3 = 0;
            }
        }
    }


    /// <summary>
    /// Spawns a copy of an effect prefab at this item's position under the shared particle parent;
    /// it runs before Destroy, so the effect outlives the item.
    /// </summary>
    void copyParticle(Transform part)
    {
        Transform copy_particle = Instantiate(part);
        copy_particle.transform.parent = ToolsPrefabs.particle_wupin_parent.GetComponent<Transform>();
        copy_particle.transform.position = this.gameObject.transform.position;
    }

    /// <summary>
    /// Works like copyParticle but places the copy at the origin.
    /// </summary>
    void copyParticleKuang(Transform part)
    {
        Transform copy_particle = Instantiate(part);
        copy_particle.transform.parent = ToolsPrefabs.particle_wupin_parent.GetComponent<Transform>();
        copy_particle.transform.position = new Vector3(0, 0, 0);
    }
}
