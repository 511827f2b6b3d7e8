/*
 * Runs Main with two clicks fed through standard input, then compares the board printed after each
 * click, with spaces collapsed and line endings unified.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
    [Fact]
    public void ProgramPlaysTwoClicksAndPrintsTheBoard()
    {
        StringWriter output = new StringWriter();
        // Each input line gives a column and a row. The swap aligns both labels, and rows print
        // top first.
        Console.SetIn(new StringReader("0 0\n0 1\n"));
        Console.SetOut(output);
        Program.Main(new[] { "Level1", "Current Turn", "Time" });

        string board = Regex.Replace(output.ToString(), " +", " ").ReplaceLineEndings("\n");
        Assert.Equal("1 | Time | 0 | .\n0 | Current Turn (selected) | 0:00 | .\n\n"
            + "1 | Current Turn (correct-l) | 1 (correct-r) | .\n0 | Time (correct-l) | 0:01 (correct-r) | .\n\n", board);
    }
}
