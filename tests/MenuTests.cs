/*
 * Walks the menus: the start screen, settings, leaderboard, both loading screens, pause and the
 * quit prompt. The checks cover scene changes, music and the saved values each screen reads.
 * Clicks, toggles, taps and frame counts go through Game.Run, and each test opens its scene from a
 * fresh state. Music on entering a scene follows AllStaticDataMiddle.isChangeBGM.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartScreenPlaysMusicBySoundChoiceAndItsButtonsLoadTheirScenes()
    {
        Game.Open("StartGameScene");
        Assert.True(Game.Playing("audio_bgm"));
        Game.Run("click StartGameScene.EnterSettingScene");
        Assert.Equal("SetScene", Game.Scene);
        // With isChangeBGM at 0 before returning, the start screen must come back without music.
        AllStaticDataMiddle.isChangeBGM = 0;
        Game.Run("click SettingScene.Button_returnCallBack");
        Assert.False(Game.Playing("audio_bgm"));
        Game.Run("click StartGameScene.EnterPaihangScene");
        Assert.Equal("PaiHangBangScene", Game.Scene);

        // Values saved before entering the game appear there as the best score and the shield
        // count, so the game scene reads the saves when it loads.
        PlayerPrefs.SetInt("maxVaule", 40);
        PlayerPrefs.SetInt("playerHudun", 5);
        Game.Run("click PaiHangBangScene.Btn_returnCallBack");
        Game.Run("click StartGameScene.EnterGameScene");
        Assert.Equal("GameScene", Game.Scene);
        Assert.Equal(40, AllStaticDataMiddle.PlayerMaxValue);
        Assert.Equal("40", Game.Text("MaxText"));
        Assert.Equal("5", Game.Text("hudunText"));
    }

    [Fact]
    public void SoundSwitchTurnsSoundsAndMusicOffAndOn()
    {
        Game.Open("StartGameScene");
        // One click of the switch turns off both the button sound and the music, sets isChangeBGM
        // to 0 and swaps the sprite. A second click undoes each of these.
        Game.Run("click SetMusic.Btn_video_callBack");
        Game.Run("click SetMusic.playBtn_BGM1");
        Assert.Equal("video_off", Game.Sprite("Button_viode"));
        Assert.Equal(0, AllStaticDataMiddle.isChangeBGM);
        Assert.False(Game.Playing("audio_bgm"));
        Assert.False(Game.Playing("button_audio"));

        Game.Run("click SetMusic.Btn_video_callBack");
        Game.Run("click SetMusic.playBtn_BGM1");
        Assert.Equal("video_open", Game.Sprite("Button_viode"));
        Assert.Equal(1, AllStaticDataMiddle.isChangeBGM);
        Assert.True(Game.Playing("audio_bgm"));
        Assert.True(Game.Playing("button_audio"));
    }

    [Fact]
    public void LoadingBarCountsToAHundredEveryThirdFrameThenClearsSpecialsAndLoadsTheGame()
    {
        Game.Open("StartGameScene");
        // isWudi is set beforehand so the loading screen can be seen clearing it.
        ToolsPrefabs.isWudi = true;
        Game.Run("click Loading.showLoadingScene");
        Assert.Equal(new Vector3(96, 192, 0).ToString(), Game.Find("loadingPanel").transform.position.ToString());
        Assert.Contains(Game.Sprite("loadingPanel"), new[] { "loading_bg1", "loading_bg2" });
        Game.Run("frames 2");
        // The count shows 1 after 2 frames, 99 after 298 frames and 100 after 301. The scene
        // changes only 3 frames after that.
        Assert.Equal("1", Game.Text("loadingText"));
        Game.Run("frames 296");
        Assert.Equal("99", Game.Text("loadingText"));
        Game.Run("frames 3");
        Assert.Equal(100, Game.Find("loadingSlider").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal("StartGameScene", Game.Scene);
        Game.Run("frames 3");
        Assert.Equal("GameScene", Game.Scene);
        Assert.False(ToolsPrefabs.isWudi);
    }

    [Fact]
    public void LoadingByBuildIndexShowsTheProgressUntilTheSceneIsThere()
    {
        Game.Open("StartGameScene");
        // Loading build index 3 shows the progress panel. After four frames, progress lies between
        // 0.4 and 0.5 and is shown times 100 with a percent sign, and the leaderboard scene
        // arrives within five more frames.
        Game.Run("click LoadingScene.LoadScene 3");
        Assert.True(Game.OnScreen("progressPanel"));
        Game.Run("frames 4");
        float progress = Game.Find("progressSlider").GetComponent<UnityEngine.UI.Slider>().value;
        Assert.InRange(progress, 0.4f, 0.5f);
        Assert.Equal(progress * 100f + "%", Game.Text("progressText"));
        Assert.Equal("StartGameScene", Game.Scene);
        Game.Run("frames 5");
        Assert.Equal("PaiHangBangScene", Game.Scene);
    }

    [Fact]
    public void PauseStopsTimeTapsAndMusicAndTheToggleSetsTheShieldChoice()
    {
        Game.Open("GameScene");
        OnCollision bottle = Game.NextBottle();
        // The bottle's height is read after pausing, so the toggle and tap that follow must not
        // move it. The tap scores nothing and the toggle turns shields on.
        Game.Run("click GameScene_set.setCallBack");
        float y = bottle.transform.position.y;
        Game.Run("toggle");
        Game.Run("tap");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.OnScreen("set_image"));
        Assert.False(Game.Playing("audio_bgm"));
        Assert.Equal(y, bottle.transform.position.y);
        Assert.Equal(0, Score.scoreValue);
        Assert.True(SettingScene.isUseShield);

        // Resuming brings back time and music, keeps the shield choice, and lets taps score again.
        Game.Run("click GameScene_set.returnCallBack");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Game.OnScreen("set_image"));
        Assert.True(Game.Playing("audio_bgm"));
        Assert.True(SettingScene.isUseShield);
        Game.Run("tap");
        Assert.Equal(1, Score.scoreValue);
    }

    [Fact]
    public void QuitPromptSwapsWithThePausePanelAndYesSavesAndLeaves()
    {
        Game.Open("GameScene");
        Game.Run("click GameScene_set.setCallBack");
        // The quit prompt and the pause panel swap places on screen, and choosing no swaps them
        // back.
        Game.Run("click Hint.setHintPos");
        Assert.True(Game.OnScreen("hint"));
        Assert.False(Game.OnScreen("set_image"));
        Game.Run("click Hint.nosCallBack");
        Assert.False(Game.OnScreen("hint"));
        Assert.True(Game.OnScreen("set_image"));

        Score.scoreValue = 7;
        // Choosing yes saves 7 as the best score, restores time and goes to the start scene.
        Game.Run("click Hint.yesCallBack");
        Assert.Equal("StartGameScene", Game.Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(7, PlayerPrefs.GetInt("maxVaule"));
    }

    [Fact]
    public void SettingsMirrorTheShieldToggleFromOffAndSwapToTheMessage()
    {
        Game.Open("StartGameScene");
        // Entering settings resets isUseShield to false, matching a toggle that starts off, and
        // toggling sets it again.
        SettingScene.isUseShield = true;
        Game.Run("click StartGameScene.EnterSettingScene");
        Assert.False(SettingScene.isUseShield);
        Game.Run("toggle");
        Assert.True(SettingScene.isUseShield);
        Game.Run("click SettingScene.Button_messageCallBack");
        Assert.True(Game.OnScreen("messageImage_bg"));
        Assert.False(Game.OnScreen("setImage_bg"));
        Game.Run("click SettingScene.Button_return2CallBack");
        Assert.False(Game.OnScreen("messageImage_bg"));
        Assert.True(Game.OnScreen("setImage_bg"));
        Game.Run("click SettingScene.Button_returnCallBack");
        Assert.Equal("StartGameScene", Game.Scene);
    }

    [Fact]
    public void LeaderboardReturnsToTheStartWithMusicOn()
    {
        Game.Open("PaiHangBangScene");
        // Even with the music flags off and isChangeBGM at 2, the start screen plays music.
        AllStaticDataMiddle.isOpenBGM = false;
        AllStaticDataMiddle.isChangeBGM = 2;
        Game.Run("click PaiHangBangScene.Btn_returnCallBack");
        Assert.Equal("StartGameScene", Game.Scene);
        Assert.True(Game.Playing("audio_bgm"));
    }
}
