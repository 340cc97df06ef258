using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens a scene as the start builds it, with the game's shared state as at a fresh launch.</summary>
static class Game
{
    public static void Open(string scene)
    {
        ClearSaves();
        Time.timeScale = 1;
        AllStaticDataMiddle.isOpenBGM = AllStaticDataMiddle.isOpenBtn_BGM = AllStaticDataMiddle.isRandomTool = true;
        AllStaticDataMiddle.isChangeBGM = 1;
        AllStaticDataMiddle.PlayerMaxValue = AllStaticDataMiddle.PlayerHudun = 0;
        AllStaticDataMiddle.initGameSceneDaoju();
        GameOver.initAllData();
        Score.hudunValue = 0;
        SettingScene.isUseShield = false;
        SDKManage.isTapTap = true;
        Loading.time = 0;
        Together.TGSDK.shown.Clear();
        Host.Load(scene);
    }

    /// <summary>Points the saved data at one file of the tests' own, empty, as on a first launch.</summary>
    public static void ClearSaves()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "PlayerPrefs-tests.txt");
        File.Delete(PlayerPrefs.path);
    }

    public static void Run(string command) => Assert.Null(Host.Command(command));

    public static GameObject Find(string name) => GameObject.Find(name);

    public static bool OnScreen(string name) => Find(name).transform.position.x < Screen.width;

    public static bool Playing(string name) => Find(name).GetComponent<AudioSource>().isPlaying;

    public static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;

    public static string Sprite(string name) => Find(name).GetComponent<UnityEngine.UI.Image>().sprite.name;

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public static OnCollision[] Bottles => Object.FindObjectsOfType<OnCollision>();

    public static string[] Copies => Object.FindObjectsOfType<Transform>().Select(t => t.name).Where(n => n.EndsWith("(Clone)")).ToArray();

    /// <summary>Runs frames until the first bottle falls, and gives it the tag asked for.</summary>
    public static OnCollision NextBottle(string tag = "wupin")
    {
        while (Bottles.Length == 0)
        {
            Host.Frame();
        }
        Bottles[0].tag = tag;
        return Bottles[0];
    }
}
