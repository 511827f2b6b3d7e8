/*
 * Builds egg levels with chosen number-tile labels, runs frames and reads the labelled tiles' text
 * through the OutlineTests helpers. The first test drives the moving egg and the second drives the
 * spawner and its colour vote.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static OutlineTests;

public class EggTests
{
    [Fact]
    public void EggTilesFollowTheEggOnTheBoard()
    {
        Program.BuildScene("Level4", new[] { "Egg X Position", "Egg Y Position", "Current Egg Direction" });
        Egg egg = GameObject.Find("Egg").GetComponent<Egg>();
        egg.moveDir = "Right";
        // An interval of 100 keeps the egg from turning, so only its X grows: 2 after 150 frames,
        // then 3 after 120 more.
        egg.turnInterval = 100f;
        Program.RunFrames(150);
        Assert.Equal("2", Text("Egg X Position").text);
        Assert.Equal("0", Text("Egg Y Position").text);
        Assert.Equal("Right", Text("Current Egg Direction").text);
        Program.RunFrames(120);
        Assert.Equal("3", Text("Egg X Position").text);

        // A tiny interval lets the direction change within the 100 sampled frames, and only the
        // hard egg's directions contain a dash, shown at size 2.5.
        egg.turnInterval = 0.01f;
        Assert.DoesNotContain(Directions(), d => d.Contains('-'));
        egg.hardEgg = true;
        Assert.Contains(Directions(), d => d.Contains('-'));
        Assert.Equal(2.5f, Text("Current Egg Direction").fontSize);
    }

    // The directions that the egg tile shows over 100 frames.
    static List<string> Directions() => Enumerable.Range(0, 100).Select(i =>
    {
        Program.RunFrames(1);
        return Text("Current Egg Direction").text;
    }).ToList();

    [Fact]
    public void SpawnerTilesCountEggsLaidAndHatched()
    {
        Program.BuildScene("Level6", new[] { "Number of Eggs", "Total Eggs Spawned", "Average Egg Color" });
        SpawnEggs spawner = GameObject.Find("EggSpawner").GetComponent<SpawnEggs>();
        spawner.spawnInterval = 1f;
        spawner.hatchTime = 2.5f;
        Program.RunFrames(30);
        Assert.Equal("---", Text("Average Egg Color").text);
        Program.RunFrames(165);
        Assert.Equal("3", Text("Number of Eggs").text);
        Assert.Equal("3", Text("Total Eggs Spawned").text);
        // The total goes on to 4 while the count falls to 2, so hatched eggs leave the count but
        // stay in the total.
        Program.RunFrames(90);
        Assert.Equal("2", Text("Number of Eggs").text);
        Assert.Equal("4", Text("Total Eggs Spawned").text);

        // Ties go to the earlier colour in the order red, blue, green, yellow.
        string[] winners = { "Red", "Blue", "Green", "Yellow" };
        for (int first = 0; first < 4; first++)
        {
            // Each pass zeroes the colours before first and leaves a tie of ones from there on,
            // and UpdateUIVal refreshes the tile without running a frame.
            spawner.redEggs = first <= 0 ? 1 : 0;
            spawner.blueEggs = first <= 1 ? 1 : 0;
            spawner.greenEggs = first <= 2 ? 1 : 0;
            spawner.yellowEggs = 1;
            Tile("number", "Average Egg Color").UpdateUIVal();
            Assert.Equal(winners[first], Text("Average Egg Color").text);
        }
    }
}
