using UnityEngine;
using Xunit;
using static OutlineTests;

public class GameManagerTests
{
    [Fact]
    public void SwapCountsOneTurnAndAlignsThePair()
    {
        // Element tiles stand at (0, i) and number tiles at (1, i + 1 mod 3), so none is aligned.
        GameManager gm = Program.BuildScene("Level1", new[] { "Current Turn", "Turns Since Last Align", "Time Since Last Align" });
        Program.RunFrames(120);
        Program.Click(0, 0);
        Program.Click(0, 1);
        Program.RunFrames(60);

        Square element = Tile("element", "Current Turn");
        Assert.Equal(new Vector2Int(0, 1), element.gridPosition);
        Assert.Equal("correct-l", element.ob.state);
        Assert.Equal("correct-r", Tile("number", "Current Turn").ob.state);
        Assert.Equal("", Tile("element", "Turns Since Last Align").ob.state);
        Assert.Equal(1, gm.elementsAligned);
        Assert.Equal("1", Text("number", "Current Turn").text);
        Assert.Equal("0", Text("number", "Turns Since Last Align").text);
        Assert.Equal("0:00", Text("number", "Time Since Last Align").text);
        Assert.True(gm.seconds > 2f);

        Program.RunFrames(60);
        Assert.Equal(1, gm.turnNum);
    }

    [Fact]
    public void SecondClickDeselectsAndClicksDuringAMoveAreIgnored()
    {
        Program.BuildScene("Level1", new[] { "Current Turn", "Time", "Current Level" });
        Square first = Tile("element", "Current Turn");
        Program.Click(0, 0);
        Program.Click(0, 0);
        Assert.Equal("", first.ob.state);

        Program.Click(0, 1);
        Assert.Equal(new Vector2Int(0, 0), first.gridPosition);
        Program.Click(0, 0);
        Program.RunFrames(1);
        Program.Click(0, 2);
        Assert.Equal("", Tile("element", "Current Level").ob.state);
        Program.RunFrames(60);
        Assert.Equal(new Vector2Int(0, 1), first.gridPosition);
        Assert.Equal("1", Text("number", "Current Turn").text);
    }

    [Fact]
    public void ClocksCarryAndEndlessTimeRunsOnlyInEndless()
    {
        GameManager gm = Program.BuildScene("Level1", new[] { "Time", "Time (Metric)", "Total Time in Endless" });
        gm.minutes = 9;
        gm.seconds = 8.5f;
        gm.metricSec = 99.5f;
        gm.endSec = 59.5f;
        Program.RunFrames(60);
        Assert.Equal("9:09", Text("number", "Time").text);
        Assert.Equal(5f, Text("number", "Time").fontSize);
        Assert.Equal("1:00", Text("number", "Time (Metric)").text);
        Assert.Equal("0:59", Text("number", "Total Time in Endless").text);

        gm.seconds = 59.5f;
        Program.RunFrames(60);
        Assert.Equal("10:00", Text("number", "Time").text);
        Assert.Equal(4f, Text("number", "Time").fontSize);

        gm = Program.BuildScene("Endless1", new[] { "Total Time in Endless" });
        gm.endSec = 69.5f;
        Program.RunFrames(60);
        Assert.Equal("1:10", Text("number", "Total Time in Endless").text);
    }

    [Fact]
    public void NumberTilesShowTheTurnAndBoardReadouts()
    {
        GameManager gm = Program.BuildScene("Level1", new[] { "Current Turn (Base 4)", "Current Turn (Base 8)", "Current Turn^2 (Base16)", "Turns Remain-ing", "Un-aligned Elements", "Number of Blank Tiles", "Total Grid Size" });
        gm.turnNum = 20;
        Program.RunFrames(1);
        Assert.Equal("110", Text("number", "Current Turn (Base 4)").text);
        Assert.Equal("24", Text("number", "Current Turn (Base 8)").text);
        Assert.Equal("190", Text("number", "Current Turn^2 (Base16)").text);
        Assert.Equal(6f, Text("number", "Current Turn^2 (Base16)").fontSize);
        Assert.Equal("0", Text("number", "Turns Remain-ing").text);
        Assert.Equal("7", Text("number", "Un-aligned Elements").text);
        Assert.Equal("7", Text("number", "Number of Blank Tiles").text);
        Assert.Equal("21", Text("number", "Total Grid Size").text);
    }
}
