/*
 * Connects the game to an ad SDK through the static Together.TGSDK API. When SDKManage.isTapTap is
 * set, Awake installs an init callback, initializes the SDK, requests ad preloading and shows a
 * banner along the bottom of the screen. Two button handlers each try to show a rewarded ad and
 * route the reward result to GameOver. If no ad can be shown, a prompt prefab is spawned; with the
 * flag off, the handlers call GameOver directly.
 */
using UnityEngine;

public class TGSDKCallBack : MonoBehaviour
{
    public GameObject prefabs_tishi;
    public int tishikuangControl;//提示框设置时间
    public Transform imageParents;

    void Awake()
    {
        //1.初始化TapTap
        if (SDKManage.isTapTap)
        {
            preLoadTapTap();
        }
    }


    //预加载TapTap
    void preLoadTapTap()
    {
        // The init callback is installed before Initialize so it is in place when the SDK reports
        // completion; it sets fixed GDPR consent and age-restriction answers.
        Together.TGSDK.SDKInitFinishedCallback = (string msg) => {
            Debug.Log("TGSDK finished : " + msg);
            Debug.Log("TGSDK GetUserGDPRConsentStatus = " + Together.TGSDK.GetUserGDPRConsentStatus());
            Together.TGSDK.SetUserGDPRConsentStatus("yes");
            Debug.Log("TGSDK GetIsAgeRestrictedUser = " + Together.TGSDK.GetIsAgeRestrictedUser());
            Together.TGSDK.SetIsAgeRestrictedUser("no");
        };
        //2.开始预加载广告
        Together.TGSDK.Initialize();
        // The order here is fixed: preload, then configure the banner, then try to show it.
        // startPlayBanner checks CouldShowAd and only logs if nothing is ready yet.
        PreloadAd();
        setBannerPlay();
        startPlayBanner();
    }

    //预加载广告
    public void PreloadAd()
    {
        //数据拉取
        Together.TGSDK.PreloadAd();
        //广告配置数据获取成功
        Together.TGSDK.PreloadAdSuccessCallback = (string ret) =>
        {
            Debug.Log("广告配置数据获取成功");
        };
        //广告配置数据获取失败
        Together.TGSDK.PreloadAdFailedCallback = (string error) =>
        {
            //广告配置数据获取失败，回调错误信息
            Debug.Log("广告配置数据获取失败");
        };
        //静态插屏类广告已准备好
        Together.TGSDK.CPAdLoadedCallback = (string ret) =>
        {
            Debug.Log("静态插屏类广告已准备好");
        };
        //视频类广告已准备好
        Together.TGSDK.VideoAdLoadedCallback = (string ret) =>
        {
            Debug.Log("视频类广告已准备好");
        };
    }

    void FixedUpdate()
    {
        tishikuangControl++;
    }

    public void Btn_TGSDKCallBack()
    {
        // With the SDK flag off there is no ad, so the button starts the game straight away.
        if (SDKManage.isTapTap)
        {
            TG_SDKCallback1();
        }
        else
        {
            GameOver.Btn_start_callback();//广告没加载出来的话直接跳转到游戏
        }
    }
    //插屏广告1
    void TG_SDKCallback1()
    {
        // Both ad handlers use the same ad scene id and differ only in the reward outcome. Here
        // success leads to GameOver.Btn_start_callback and failure to Btn_return_callback, while
        // TG_SDKCallback2 sends success to Btn_again_callback.
        if (Together.TGSDK.CouldShowAd("YOUR_AD_SCENE_ID"))
        {
            Together.TGSDK.ShowAd("YOUR_AD_SCENE_ID");
            //广告成功开始播放回调
            Together.TGSDK.AdShowSuccessCallback = (string ret) =>
            {
                Debug.Log("广告成功开始播放回调");
            };
            //广告播放失败回调
            Together.TGSDK.AdShowFailedCallback = (string error) =>
            {
                Debug.Log("广告播放失败回调");
            };
            //广告播放完成
            Together.TGSDK.AdCompleteCallback = (string ret) =>
            {
                Debug.Log("视频类型广告的视频部分播放结束回调");
            };
            //广告关闭
            Together.TGSDK.AdCloseCallback = (string ret) =>
            {
                Debug.Log("广告关闭回调");
            };
            //广告被用户点击
            Together.TGSDK.AdClickCallback = (string ret) =>
            {
                Debug.Log("广告被用户点击的回调");
            };
            //达成领奖条件可以发放奖励的回调
            Together.TGSDK.AdRewardSuccessCallback = (string ret) =>
            {

                GameOver.Btn_start_callback();//广告观看完跳转游戏场景
                Debug.Log("奖励类广告达成领奖条件可以发放奖励的回调");
            };
            //未达成领奖条件不能发放奖励的回调
            Together.TGSDK.AdRewardFailedCallback = (string ret) =>
            {
                GameOver.Btn_return_callback();
                Debug.Log("奖励类广告未达成领奖条件不能发放奖励的回调");
            };
        }
        else
        {
            // When no ad is ready, the player gets a prompt and stays on the current screen, with
            // no GameOver call.
            createTishiKuang();
            Debug.Log("广告没加载出来");
        }
    }

    //插屏广告2
    void TG_SDKCallback2()
    {
        if (Together.TGSDK.CouldShowAd("YOUR_AD_SCENE_ID"))
        {
            Together.TGSDK.ShowAd("YOUR_AD_SCENE_ID");
            //广告成功开始播放回调
            Together.TGSDK.AdShowSuccessCallback = (string ret) =>
            {
                Debug.Log("广告成功开始播放回调");
            };
            //广告播放失败回调
            Together.TGSDK.AdShowFailedCallback = (string error) =>
            {
                Debug.Log("广告播放失败回调");
            };
            //广告播放完成
            Together.TGSDK.AdCompleteCallback = (string ret) =>
            {
                Debug.Log("视频类型广告的视频部分播放结束回调");
            };
            //广告关闭
            Together.TGSDK.AdCloseCallback = (string ret) =>
            {
                Debug.Log("广告关闭回调");
            };
            //广告被用户点击
            Together.TGSDK.AdClickCallback = (string ret) =>
            {
                Debug.Log("广告被用户点击的回调");
            };
            //达成领奖条件可以发放奖励的回调
            Together.TGSDK.AdRewardSuccessCallback = (string ret) =>
            {
                GameOver.Btn_again_callback();
                Debug.Log("奖励类广告达成领奖条件可以发放奖励的回调");
            };
            //未达成领奖条件不能发放奖励的回调
            Together.TGSDK.AdRewardFailedCallback = (string ret) =>
            {
                GameOver.Btn_return_callback();
                Debug.Log("奖励类广告未达成领奖条件不能发放奖励的回调");
            };
        }
        else
        {
            createTishiKuang();
            Debug.Log("广告没加载出来");
        }
    }
    public void Btn2_TGSDKCallBack()
    {
        if (SDKManage.isTapTap)
        {
            TG_SDKCallback2();
        }
        else
        {
            GameOver.Btn_again_callback();
        }
    }

    void setBannerPlay()
    {
        // The banner is a strip 8% of the screen height, placed at the bottom and spanning the
        // full display width. On a 1334-pixel-tall screen it is about 106.7 high and starts at y
        // 1227.3, if Display.main.systemHeight is also 1334.
        float height = Screen.height * 0.08f;
        //当前设备屏幕工作区域大小
        Together.TGSDK.SetBannerConfig("YOUR_BANNER_SCENE_ID", "TGBannerNormal", 0, Display.main.systemHeight - height, Display.main.systemWidth, height, 30);
    }


    void startPlayBanner()
    {
        // A failed banner load calls this method again, which shows the banner again only while
        // CouldShowAd still returns true; otherwise it logs and stops.
        if (Together.TGSDK.CouldShowAd("YOUR_BANNER_SCENE_ID"))
        {
            Together.TGSDK.ShowAd("YOUR_BANNER_SCENE_ID");
            //广告成功加载并展示成功回调
            Together.TGSDK.BannerLoadedCallback = (string scene, string ret) =>
            {
                Debug.Log("Banner广告加载并展示成功");
            };
            //广告加载失败，可重新调用show接口重新展示
            Together.TGSDK.BannerFailedCallback = (string scene, string ret, string error) =>
            {
                Debug.Log("Banner广告加载失败，可重新调用show接口重新展示");
                startPlayBanner();
            };
            //Banner被用户点击
            Together.TGSDK.BannerClickCallback = (string scene, string ret) =>
            {
                Debug.Log("用户点击了Banner广告");
            };
            //banner被用户关闭
            Together.TGSDK.BannerCloseCallback = (string scene, string ret) =>
            {
                Debug.Log("Banner广告关闭");
            };
        }
        else
        {
            Debug.Log("广告没加载出来");
        }
    }
    //关闭banner广告
    public void closeBanner()
    {
        Together.TGSDK.CloseBanner("YOUR_BANNER_SCENE_ID");
    }

    void createTishiKuang()
    {
       // The prompt appears at a fixed world point and is parented under imageParents. Setting the
       // parent this way keeps its world position.
       GameObject obj = Instantiate(prefabs_tishi,new Vector3(14, 46, 0),this.transform.rotation);
       obj.transform.parent = imageParents;
    }
    
}
