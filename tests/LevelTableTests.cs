/*
 * Checks the tables that JsonMiddle fills when the game scene opens, and how a digit pattern
 * becomes lanes and types. The static lists are cleared first because they outlive earlier tests.
 */
using Xunit;

public class LevelTableTests
{
    [Fact]
    public void TablesLoadAtStartAndAPatternGivesEachRowsLastLaneAndTypes()
    {
        JsonMiddle.toolsArrayID.Clear();
        JsonMiddle.toolsID.Clear();
        JsonMiddle.rewardID.Clear();
        JsonMiddle.AllNumberForTool.Clear();
        JsonMiddle.toolShow_type.Clear();
        Game.Open("GameScene");
        Assert.Equal(13, JsonMiddle.toolsArrayID.Count);
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }, JsonMiddle.toolsID);
        Assert.Equal(new[] { "0", "1", "2", "4", "6" }, JsonMiddle.rewardID);

        JsonMiddle.ToolsArrayRandom();
        JsonMiddle.setTools_imageID();
        Assert.Equal(4, JsonMiddle.AllNumberForTool.Count);
        for (int row = 0; row < 4; row++)
        {
            string pattern = JsonMiddle.AllNumberForTool[row];
            // Each row's lane count is the position of its last non-zero digit: 0203 gives 4, and
            // 0230 gives 3.
            Assert.Equal(pattern.TrimEnd('0').Length, JsonMiddle.toolShow_line[row]);
        }
        // The types are every non-zero digit of all rows, in order.
        Assert.Equal(string.Concat(JsonMiddle.AllNumberForTool).Replace("0", ""), string.Concat(JsonMiddle.toolShow_type));
    }

    [Fact]
    public void OnlySegmentsEndedByABarAreKeptAndTheLastNonEmptyLaneCounts()
    {
        JsonMiddle.AllNumberForTool.Clear();
        JsonMiddle.toolShow_type.Clear();
        // 1000 has no closing bar, so it is dropped. 0203 gives types 2 and 3 and a last lane of
        // 4.
        JsonMiddle.setAllNumberForArray("0203|1000");
        JsonMiddle.setTools_imageID();
        Assert.Equal(new[] { "0203" }, JsonMiddle.AllNumberForTool);
        Assert.Equal(4, JsonMiddle.toolShow_line[0]);
        Assert.Equal(new[] { "2", "3" }, JsonMiddle.toolShow_type);
    }
}
