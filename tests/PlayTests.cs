/*
 * Plays the falling-bottle game, covering spawning, falling speed, taps, misses, shields,
 * power-ups, effects and the score panel. Frames are driven through Host and Game.Run, and the
 * tests read the Score, ToolsPrefabs and AllStaticDataMiddle statics that the scene scripts share.
 * Game.NextBottle waits for the first spawn and retags it to choose the power-up under test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    [Fact]
    public void BottlesSpawnInALaneFallByTheSpeedScoreWhenTappedAndCostALifeAtTheBottom()
    {
        Game.Open("GameScene");
        Game.Run("frames 58");
        // No bottle appears in the first 58 frames. The first one lands in one of four lanes, 180
        // apart and starting at 90.
        Assert.Empty(Game.Bottles);
        OnCollision bottle = Game.NextBottle();
        Vector3 start = bottle.transform.position;
        Assert.Contains(start.x, new[] { 90f, 270f, 450f, 630f });
        Game.Run("frames 34");
        // At the starting speed of 9, a bottle drops 9 per frame, so 34 frames move it 306. A
        // second bottle has spawned by then.
        Assert.Equal(start.y - 34 * 9, bottle.transform.position.y);
        Assert.Equal(2, Game.Bottles.Length);

        Game.Run("tap");
        // A tap scores 1, plays the click sound, and parents the effect clone under
        // particle_wupin_parent.
        Assert.Equal(1, Score.scoreValue);
        Assert.True(Game.Playing("video_click"));
        Assert.Equal(Game.Find("particle_wupin_parent").transform, Game.Find("effect_xiaochu(Clone)").transform.parent);

        // Frames run until a bottle reaches the bottom and costs a life, which plays the collision
        // sound.
        while (Score.liveValue == 3)
        {
            Host.Frame();
        }
        Assert.Equal(2, Score.liveValue);
        Assert.True(Game.Playing("video_collision"));
    }

    [Fact]
    public void AMissCostsAShieldOnlyWhenShieldsAreOnAndLeft()
    {
        Game.Open("GameScene");
        Score.hudunValue = 1;
        Game.Run("toggle");
        // The loop runs until lives leave 3. By then the one shield is spent and lives are 2.
        for (int lives = 3; lives == Score.liveValue; Host.Frame())
        {
        }
        Assert.Equal(0, Score.hudunValue);
        Assert.Equal(2, Score.liveValue);
    }

    /// <summary>
    /// Speed by score: 0 gives 9, 45 gives 11, 600 gives 22, 750 gives 24 and 2500 gives 28. The
    /// new speed is in place one frame after the score is set.
    /// </summary>
    [Theory]
    [InlineData(0, 9)]
    [InlineData(45, 11)]
    [InlineData(600, 22)]
    [InlineData(750, 24)]
    [InlineData(2500, 28)]
    public void SpeedFollowsTheScoreBands(int score, float speed)
    {
        Game.Open("GameScene");
        Game.NextBottle();
        Score.scoreValue = score;
        Host.Frame();
        Assert.Equal(speed, ToolsPrefabs.speed);
    }

    [Fact]
    public void PowerUpsComeOnlyAtMultiplesOfTenAboveTenAndOneAtATime()
    {
        Game.Open("GameScene");
        // Many lives keep the run going. At score 10, no power-up comes in 600 frames. At 20, one
        // spawns and clears isRandomTool, and 300 frames later every bottle is plain again.
        Score.liveValue = 1000;
        Score.scoreValue = 10;
        Game.Run("frames 600");
        Assert.True(AllStaticDataMiddle.isRandomTool);
        Score.scoreValue = 20;
        for (int i = 0; i < 3000 && AllStaticDataMiddle.isRandomTool; i++)
        {
            Host.Frame();
        }
        Assert.Single(Game.Bottles, b => b.tag != "wupin");
        Game.Run("frames 300");
        Assert.All(Game.Bottles, b => Assert.Equal("wupin", b.tag));
    }

    [Fact]
    public void InvincibilityMakesMissesFreeForThreeHundredStepsWithItsFrames()
    {
        Game.Open("GameScene");
        // Tapping wudi shows two frame animations. Lives stay at 3 through 297 frames, the flag
        // clears by frame 299, and the frames leave one frame later.
        Game.NextBottle("wudi");
        Game.Run("tap");
        Assert.True(Game.OnScreen("wudikuangAni1") && Game.OnScreen("wudikuangAni2"));
        Game.Run("frames 297");
        Assert.Equal(3, Score.liveValue);
        Assert.True(ToolsPrefabs.isWudi);
        Game.Run("frames 2");
        Assert.False(ToolsPrefabs.isWudi);
        Game.Run("frames 1");
        Assert.False(Game.OnScreen("wudikuangAni1"));
    }

    [Fact]
    public void HealingGivesALifeBackOnlyOnceALifeIsMissing()
    {
        Game.Open("GameScene");
        // At full lives, tapping huifu only sets the flag. The life comes back on the first frame
        // a life is missing, and that clears the flag.
        Game.NextBottle("huifu");
        Game.Run("tap");
        Assert.Equal(3, Score.liveValue);
        Assert.True(ToolsPrefabs.isHuifu);
        Score.liveValue = 2;
        Host.Frame();
        Assert.Equal(3, Score.liveValue);
        Assert.False(ToolsPrefabs.isHuifu);
    }

    [Fact]
    public void SlowdownLowersTheSpeedThenBringsItBackOverThreeHundredSteps()
    {
        Game.Open("GameScene");
        // At score 300 the speed is 19. Slowdown cuts it to about 70% after 148 frames, and it
        // climbs back to 19 by frame 298. The flag and the frame clear two frames after that.
        Score.scoreValue = 300;
        Score.liveValue = 1000;
        Game.NextBottle("jiansu");
        Host.Frame();
        Game.Run("tap");
        Assert.True(Game.OnScreen("jiansukuangAni1"));
        Game.Run("frames 148");
        Assert.InRange(ToolsPrefabs.speed, 19 * 0.69f, 19 * 0.7f);
        Game.Run("frames 150");
        Assert.InRange(ToolsPrefabs.speed, 18.9f, 19.1f);
        Assert.True(ToolsPrefabs.isJiansu);
        Game.Run("frames 2");
        Assert.False(ToolsPrefabs.isJiansu);
        Assert.Equal(19, ToolsPrefabs.speed);
        Assert.False(Game.OnScreen("jiansukuangAni1"));

        // At score 0, the same climb ends near 9 after 296 frames. This time the tap is sent
        // straight to OnMouseDown.
        Score.scoreValue = 0;
        Host.Frame();
        Game.NextBottle("jiansu").gameObject.SendMessage("OnMouseDown");
        Game.Run("frames 296");
        Assert.InRange(ToolsPrefabs.speed, 8.9f, 9.02f);
    }

    [Fact]
    public void EffectsDestroyThemselvesAfterTheirLength()
    {
        Game.Open("GameScene");
        Game.NextBottle();
        Game.Run("tap");
        // The tap effect lasts between 45 and 55 frames before destroying itself.
        Game.Run("frames 45");
        Assert.Contains("effect_xiaochu(Clone)", Game.Copies);
        Game.Run("frames 10");
        Assert.DoesNotContain("effect_xiaochu(Clone)", Game.Copies);

        // A looping system with ParticleClick is kept. A non-looping one gets a time of 2.2, its
        // duration of 2 plus its 0.2 start delay, without the lifetime added.
        ParticleSystem looping = new GameObject("looping").AddComponent<ParticleSystem>();
        looping.loop = true;
        looping.gameObject.AddComponent<ParticleClick>();
        ParticleSystem emitting = new GameObject("emitting").AddComponent<ParticleSystem>();
        emitting.emissionRate = 10;
        emitting.startDelay = 0.2f;
        emitting.duration = 2;
        emitting.startLifetime = 1;
        emitting.gameObject.AddComponent<ParticleClick>();
        Host.Frame();
        Assert.NotNull(Game.Find("looping"));
        Assert.Equal(2.2f, emitting.GetComponent<ParticleClick>().time, 3);
    }

    [Fact]
    public void ScorePanelShowsHeartsByLivesAndGameOverStopsTimeWithTheReward()
    {
        Game.Open("GameScene");
        // One life shows one full heart and two empty ones. The score and lives texts match, and
        // the game-over panel stays off screen.
        Score.scoreValue = 60;
        Score.liveValue = 1;
        Host.Frame();
        Assert.Equal(new[] { "heart_full", "heart_empty", "heart_empty" }, new[] { "heart1", "heart2", "heart3" }.Select(Game.Sprite));
        Assert.Equal("60", Game.Text("scoreText"));
        Assert.Equal("1", Game.Text("liveText"));
        Assert.False(Game.OnScreen("gameOver_bg"));

        // At zero lives, time stops and the game-over sound replaces the music. The panel shows
        // score 60 and reward 2, and the last heart empties.
        Score.liveValue = 0;
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.Playing("video_gameOver"));
        Assert.False(Game.Playing("audio_bgm"));
        Assert.True(Game.OnScreen("gameOver_bg"));
        Assert.Equal("60", Game.Text("score_number"));
        Assert.Equal("2", Game.Text("reward_number"));
        Assert.Equal("heart_empty", Game.Sprite("heart1"));
    }
}
