/*
 * Checks that savePlayerData always keeps the latest shield count but keeps the best score only
 * when it is higher. It also checks that initPlayerAllData reads both back.
 */
using UnityEngine;
using Xunit;

public class SavedDataTests
{
    [Fact]
    public void ShieldsAndTheBestScoreOutliveARestartAndTheBestOnlyRises()
    {
        Game.ClearSaves();
        AllStaticDataMiddle.PlayerMaxValue = 0;
        Score.hudunValue = 4;
        Score.scoreValue = 30;
        AllStaticDataMiddle.savePlayerData();
        Score.hudunValue = 2;
        Score.scoreValue = 12;
        // 12 is below the saved 30, so the best score stays at 30 while shields become 2.
        AllStaticDataMiddle.savePlayerData();

        AllStaticDataMiddle.PlayerMaxValue = 0;
        AllStaticDataMiddle.PlayerHudun = 0;
        AllStaticDataMiddle.initPlayerAllData();

        Assert.Equal(30, AllStaticDataMiddle.PlayerMaxValue);
        Assert.Equal(2, AllStaticDataMiddle.PlayerHudun);
    }
}
