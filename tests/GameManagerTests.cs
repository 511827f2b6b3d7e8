/*
 * Checks how GameManager turns clicks into swaps and turn counts, and how it drives its clocks and
 * number readouts. Each test builds a fresh scene, sets state or clicks grid cells by column and
 * row, and then runs frames before asserting.
 */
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
        // The Current Turn element at (0, 0) moves to (0, 1), next to its number at (1, 1), so one
        // pair aligns.
        Program.Click(0, 0);
        Program.Click(0, 1);
        Program.RunFrames(60);

        Assert.Equal("correct-l", Tile("element", "Current Turn").ob.state);
        Assert.Equal("correct-r", Tile("number", "Current Turn").ob.state);
        Assert.Equal(1, gm.elementsAligned);
        Assert.Equal("1", Text("Current Turn").text);
        Assert.Equal("0", Text("Turns Since Last Align").text);
        Assert.Equal("0:00", Text("Time Since Last Align").text);

        // More frames leave the turn at 1, so one swap counts as one turn.
        Program.RunFrames(60);
        Assert.Equal(1, gm.turnNum);
    }

    [Fact]
    public void SecondClickDeselectsAndClicksDuringAMoveAreIgnored()
    {
        Program.BuildScene("Level1", new[] { "Current Turn", "Time", "Current Level" });
        Square first = Tile("element", "Current Turn");
        // Clicking the same tile twice clears its selection.
        Program.Click(0, 0);
        Program.Click(0, 0);
        Assert.Equal("", first.ob.state);

        // A single selected tile does not move.
        Program.Click(0, 1);
        Assert.Equal(new Vector2Int(0, 0), first.gridPosition);
        Program.Click(0, 0);
        Program.RunFrames(1);
        // This click comes while the swap is still moving, and it selects nothing.
        Program.Click(0, 2);
        Assert.Equal("", Tile("element", "Current Level").ob.state);
        Program.RunFrames(60);
        Assert.Equal(new Vector2Int(0, 1), first.gridPosition);
        Assert.Equal("1", Text("Current Turn").text);
    }

    [Fact]
    public void ClocksCarryAndEndlessTimeRunsOnlyInEndless()
    {
        GameManager gm = Program.BuildScene("Level1", new[] { "Time", "Time (Metric)", "Total Time in Endless" });
        gm.minutes = 9;
        gm.seconds = 8.5f;
        gm.metricSec = 99.5f;
        gm.endSec = 59.5f;
        // The expected texts show 60 frames adding one second: 8.5 becomes 9.5, shown as 9:09, and
        // metric seconds carry at 100, so 99.5 becomes 1:00.
        Program.RunFrames(60);
        Assert.Equal("9:09", Text("Time").text);
        Assert.Equal(5f, Text("Time").fontSize);
        Assert.Equal("1:00", Text("Time (Metric)").text);
        // Outside an endless level the endless clock stays at 59.5.
        Assert.Equal("0:59", Text("Total Time in Endless").text);

        // Adding one second to 59.5 carries into the minutes, and the wider text drops to size 4.
        gm.seconds = 59.5f;
        Program.RunFrames(60);
        Assert.Equal("10:00", Text("Time").text);
        Assert.Equal(4f, Text("Time").fontSize);

        gm = Program.BuildScene("Endless1", new[] { "Total Time in Endless" });
        gm.endSec = 69.5f;
        // In an endless level 69.5 grows to 70.5, shown as 1:10.
        Program.RunFrames(60);
        Assert.Equal("1:10", Text("Total Time in Endless").text);
    }

    [Fact]
    public void NumberTilesShowTheTurnAndBoardReadouts()
    {
        GameManager gm = Program.BuildScene("Level1", new[] { "Current Turn (Base 4)", "Current Turn (Base 8)", "Current Turn^2 (Base16)", "Turns Remain-ing", "Un-aligned Elements", "Number of Blank Tiles", "Total Grid Size" });
        gm.turnNum = 20;
        Program.RunFrames(1);
        // 20 is 110 in base 4 and 24 in base 8, and 20 squared, 400, is 190 in hexadecimal.
        Assert.Equal("110", Text("Current Turn (Base 4)").text);
        Assert.Equal("24", Text("Current Turn (Base 8)").text);
        Assert.Equal("190", Text("Current Turn^2 (Base16)").text);
        Assert.Equal(6f, Text("Current Turn^2 (Base16)").fontSize);
        Assert.Equal("0", Text("Turns Remain-ing").text);
        // Seven labels give seven elements, seven numbers and seven blanks, 21 tiles in all, none
        // of them aligned.
        Assert.Equal("7", Text("Un-aligned Elements").text);
        Assert.Equal("7", Text("Number of Blank Tiles").text);
        Assert.Equal("21", Text("Total Grid Size").text);

        gm.turnNum = 512;
        Program.RunFrames(1);
        // 512 is 2·4^4, which is 20000 in base 4, and it is 8^3, which is 1000 in base 8.
        Assert.Equal("20000", Text("Current Turn (Base 4)").text);
        Assert.Equal("1000", Text("Current Turn (Base 8)").text);
    }
}
