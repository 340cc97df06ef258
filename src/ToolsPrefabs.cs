/*
 * Spawns item objects on a fixed-step timer. FixedUpdate counts steps and waits 60 before the
 * first spawn. After that it spawns whenever the counter reaches 300 divided by the static track
 * speed, choosing one of four lanes at random. Each item gets a random sprite from ALLTools, and
 * on some score values it may instead be tagged as an invincible, heal or slow item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

    public class ToolsPrefabs : MonoBehaviour
    {
        public bool isWait = true;//判断是否可以出现道具
        public GameObject prefabs_wupin;
        public Transform prefabs_wupin_parent;
        public Transform prefabs_wupin_parent1;
        public Transform prefabs_wupin_parent2;
        public Transform prefabs_wupin_parent3;
        //道具
        public static bool isChangeSpeed;
    public static bool isWudi ;
    public static bool isJiansu;
    public static bool isHuifu;
    //道具
    public static int tools_length = -1;
        public Transform wupin;
        public static GameObject particle_wupin_parent;//定义粒子初始坐标
        public float time_randWupin;//随机时间
        public static float speed=7;//跑道速度
        public int wupin_list_length = 1;//随机物品List的长度
        public float randCloneTime;
        public Vector3 vec;
        public Vector3 vec1;
        public Vector3 vec2;
        public Vector3 vec3;
        [SerializeField]
        public List<Transform> ALLTools = new List<Transform>();

        // Start is called before the first frame update
        void Start()
        {
            particle_wupin_parent = GameObject.Find("particle_wupin_parent");
         // The counter is static and outlives the scene, so it is reset here; each spawn raises
         // it, so the first spawn brings it to 0.
         ToolsPrefabs.tools_length = -1;
         InitWupinPos();
        }

        void FixedUpdate()
        {
            time_randWupin++;
            OnCollision.setToolTime();
            // Recomputed every step so a speed change applies at once, and a higher speed shortens
            // the interval. At speed 7 the interval is about 42.9, so a spawn happens when the
            // counter reaches 43.
            randCloneTime = 300 / speed;//新创建物品时间随着速度增加而减慢。
            if (isWait)//前60帧不出现
            {
                if (time_randWupin >= 60)
                {
                    time_randWupin = 0;
                    isWait = false;
                }
            }
            else
            {
                setCopyWupinTime();
            }
        }


        //创造道具的时间
        private void setCopyWupinTime()
        {
            if (time_randWupin >= randCloneTime)
            {
                time_randWupin = 0;
                tools_length++;
                // Random.Range with ints excludes the upper bound, so lanes 1 to 4 are picked with
                // equal odds.
                randClone(UnityEngine.Random.Range(1, 5));//生成随机位置的障碍物和OK键
            }
        }

        //随机创造物品和OK键
        private void randClone(int num)
        {
            switch (num)
            {
                case 1:
                    StartClone(vec, prefabs_wupin_parent);
                    break;
                case 2:
                    StartClone(vec1, prefabs_wupin_parent1);
                    break;
                case 3:
                    StartClone(vec2, prefabs_wupin_parent2);
                    break;
                case 4:
                    StartClone(vec3, prefabs_wupin_parent3);
                    break;
            }
        }

        //开始克隆
        private void StartClone(Vector3 vect, Transform prefabs_wupin_parent0)
        {
            GameObject obj_wupin = Instantiate(prefabs_wupin, vect, this.transform.rotation);
            int AllToolsindex = 1;
            obj_wupin.transform.tag = "wupin";
            // Range(1, 8) yields 1–7, an index into the first seven ALLTools entries.
            AllToolsindex = UnityEngine.Random.Range(1, 8);
            Debug.Log(AllToolsindex+"==AllToolsindex1111");

            // The special roll runs only when the score is a multiple of 10 above 10 (20, 30,
            // ...), neither invincible nor slow is active, and isRandomTool is set. It draws 1–10:
            // 8, 9 and 10 tag the item as a special and clear isRandomTool, while 1–7 leave a
            // "wupin" item.
            if (Score.scoreValue%10==0&&Score.scoreValue>10 && !isWudi && !isJiansu&&AllStaticDataMiddle.isRandomTool)
            {
                AllToolsindex = UnityEngine.Random.Range(1, 11);
                if (AllToolsindex == 8)
                {
                    Debug.Log("有一个无敌的物品出现了");
                    obj_wupin.transform.tag = "wudi";
                AllStaticDataMiddle.isRandomTool = false;
            }
                else if (AllToolsindex == 9)
                {
                    Debug.Log("有一个huifuy的物品出现了");
                    obj_wupin.transform.tag = "huifu";
                AllStaticDataMiddle.isRandomTool = false;
            }
                else if (AllToolsindex == 10)
                {
                    Debug.Log("有一个jiansu的物品出现了");
                    obj_wupin.transform.tag = "jiansu";
                AllStaticDataMiddle.isRandomTool = false;
            }
            }
            // The index is 1-based, so ALLTools needs at least 7 entries, and 10 when the special
            // roll can run.
            obj_wupin.GetComponent<Image>().sprite = ALLTools[AllToolsindex - 1].GetComponent<Image>().sprite;
            obj_wupin.transform.parent = prefabs_wupin_parent0;
        }

        /// <summary>
        /// 初始化物品坐标
        /// </summary>
        private void InitWupinPos()
        {
            // Lane positions are copied once at Start, so moving a lane parent later does not
            // change where new items appear.
            vec = prefabs_wupin_parent.transform.position;
            vec1 = prefabs_wupin_parent1.transform.position;
            vec2 = prefabs_wupin_parent2.transform.position;
            vec3 = prefabs_wupin_parent3.transform.position;
        }
    }
