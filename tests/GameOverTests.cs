/*
 * Drives the game-over panel through its return, continue and double-reward buttons. Each button
 * is tried with the ad SDK ready, failing, without an ad, or switched off. Results are read from
 * the saved shield count, the saved best score, the Score statics and the active scene. LoseWith
 * sets the losing state and runs one frame, so the panel shows before anything is checked.
 */
using UnityEngine;
using Xunit;
using Together;

public class GameOverTests
{
    /// <summary>Game over with that score and one shield, the panel showing its reward.</summary>
    static void LoseWith(int score)
    {
        Game.Open("GameScene");
        Score.hudunValue = 1;
        Score.scoreValue = score;
        Score.liveValue = 0;
        // One frame lets the score panel notice zero lives and fill in the reward.
        Host.Frame();
    }

    /// <summary>
    /// Scores 0, 50, 300, 600 and 1000 give rewards of 0, 1, 2, 4 and 6, and 1001 stays at 6. For
    /// example, 600 gives 4, so 1 + 4 = 5 shields are saved.
    /// </summary>
    [Theory]
    [InlineData(0, 0)]
    [InlineData(50, 1)]
    [InlineData(300, 2)]
    [InlineData(600, 4)]
    [InlineData(1000, 6)]
    [InlineData(1001, 6)]
    public void ReturnAddsTheScoresRewardTierToShieldsSavesAndStartsOver(int score, int reward)
    {
        LoseWith(score);
        Assert.Equal(reward.ToString(), Game.Text("reward_number"));
        Game.Run("click GameOver.returnCallBack");
        Assert.Equal("StartGameScene", Game.Scene);
        // Returning adds the reward to the one shield held and saves the score as the best. It
        // also resets lives to 3, the score to 0 and the time scale to 1.
        Assert.Equal(1 + reward, PlayerPrefs.GetInt("playerHudun"));
        Assert.Equal(score, PlayerPrefs.GetInt("maxVaule"));
        Assert.Equal((3, 0, 1f), (Score.liveValue, Score.scoreValue, Time.timeScale));
    }

    [Fact]
    public void ContinueAfterARewardedAdRestoresLivesAndResumesTheRun()
    {
        LoseWith(60);
        // The ad is made ready before the click. The reward callback is then fired by hand, and
        // one frame lets the run resume.
        TGSDK.MakeAdReady("YOUR_AD_SCENE_ID");
        Game.Run("click TGSDKCallBack.Btn2_TGSDKCallBack");
        TGSDK.AdRewardSuccessCallback("");
        Host.Frame();
        // Continuing keeps the score of 60, restores 3 lives and moves the panel off screen.
        Assert.Equal((3, 60, 1f), (Score.liveValue, Score.scoreValue, Time.timeScale));
        Assert.False(Game.OnScreen("gameOver_bg"));
        Assert.True(Game.Playing("audio_bgm"));
    }

    [Fact]
    public void DoubleRewardAfterARewardedAdSavesTwiceTheRewardAndAFailedAdOnlyTheReward()
    {
        LoseWith(60);
        TGSDK.MakeAdReady("YOUR_AD_SCENE_ID");
        Game.Run("click TGSDKCallBack.Btn_TGSDKCallBack");
        TGSDK.AdRewardSuccessCallback("");
        Host.Frame();
        Assert.Equal("StartGameScene", Game.Scene);
        // A score of 60 earns 2, which the rewarded ad doubles, and that is added to the one
        // shield held.
        Assert.Equal(1 + 2 * 2, PlayerPrefs.GetInt("playerHudun"));

        LoseWith(60);
        TGSDK.MakeAdReady("YOUR_AD_SCENE_ID");
        Game.Run("click TGSDKCallBack.Btn_TGSDKCallBack");
        // A failed ad still saves the plain reward of 2. The second LoseWith cleared the saves, so
        // the count starts again from 1.
        TGSDK.AdRewardFailedCallback("");
        Assert.Equal(1 + 2, PlayerPrefs.GetInt("playerHudun"));
    }

    [Fact]
    public void WithNoAdReadyANoticeBoxRisesShrinksAndGoes()
    {
        LoseWith(60);
        Game.Run("click TGSDKCallBack.Btn2_TGSDKCallBack");
        // With no ad ready, the click puts a tishi clone under tishi_parent and leaves lives at 0.
        Transform box = Game.Find("tishi(Clone)").transform;
        Assert.Equal(Game.Find("tishi_parent").transform, box.parent);
        Assert.Equal(0, Score.liveValue);
        Game.Run("frames 59");
        // The box holds at y 46 for 59 frames. It then climbs 5 per frame for 50 frames, reaching
        // 296 while its scale halves, and it is gone 50 frames later.
        Assert.Equal(46, box.position.y);
        Game.Run("frames 50");
        Assert.Equal(46 + 5 * 50, box.position.y);
        Assert.Equal(0.5f, box.localScale.x, 3);
        Game.Run("frames 50");
        Assert.Null(Game.Find("tishi(Clone)"));
    }

    [Fact]
    public void WithoutTheSdkTheGameOverButtonsActAtOnce()
    {
        LoseWith(60);
        // With the SDK flag off, the Btn_call handlers work without ads. Continue restores lives
        // and time at once, and double reward saves 1 + 2 * 2 shields.
        SDKManage.isTapTap = false;
        Game.Run("click Btn_call.Btn2_TGSDKCallBack");
        Assert.Equal((3, 1f), (Score.liveValue, Time.timeScale));
        Game.Run("click Btn_call.Btn_TGSDKCallBack");
        Assert.Equal("StartGameScene", Game.Scene);
        Assert.Equal(1 + 2 * 2, PlayerPrefs.GetInt("playerHudun"));
    }

    [Fact]
    public void AdsSetUpGivesConsentPreloadsAndKeepsTheBannerAlongTheBottom()
    {
        Game.Open("StartGameScene");
        // Empty values go to the consent setters, but entering the game must leave consent at yes
        // and age restriction at no. It must also set the loaded callback again.
        TGSDK.SetUserGDPRConsentStatus("");
        TGSDK.SetIsAgeRestrictedUser("");
        TGSDK.VideoAdLoadedCallback = null;
        TGSDK.MakeAdReady("YOUR_BANNER_SCENE_ID");
        Game.Run("click StartGameScene.EnterGameScene");
        Assert.Equal(("yes", "no"), (TGSDK.GetUserGDPRConsentStatus(), TGSDK.GetIsAgeRestrictedUser()));
        Assert.NotNull(TGSDK.VideoAdLoadedCallback);
        // The banner sits at x 0 along the bottom of a 1480-high screen, 720 wide and 8% of the
        // height tall. Its top is 1480 minus that height, and 30 is the last value.
        Assert.Equal(new object[] { "YOUR_BANNER_SCENE_ID", "TGBannerNormal", 0f, 1480 - 1480 * 0.08f, 720f, 1480 * 0.08f, 30 }, TGSDK.bannerConfig);
        Assert.Equal(new[] { "YOUR_BANNER_SCENE_ID" }, TGSDK.shown);

        TGSDK.MakeAdReady("YOUR_BANNER_SCENE_ID");
        // A banner failure while an ad is ready shows the banner again, making two shows, and
        // closing the banner removes one.
        TGSDK.BannerFailedCallback("YOUR_BANNER_SCENE_ID", "", "error");
        Assert.Equal(2, TGSDK.shown.Count);
        Game.Run("click TGSDKCallBack.closeBanner");
        Assert.Single(TGSDK.shown);
    }
}
