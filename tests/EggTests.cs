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
        egg.turnInterval = 100f;
        Program.RunFrames(150);
        Assert.Equal("2", Text("number", "Egg X Position").text);
        Assert.Equal("0", Text("number", "Egg Y Position").text);
        Assert.Equal("Right", Text("number", "Current Egg Direction").text);
        Program.RunFrames(120);
        Assert.Equal("3", Text("number", "Egg X Position").text);

        egg.turnInterval = 0.01f;
        Assert.DoesNotContain(Directions(), d => d.Contains('-'));
        egg.hardEgg = true;
        List<string> hard = Directions();
        Assert.Contains(hard, d => d.Contains('-'));
        Assert.Equal(2.5f, Text("number", "Current Egg Direction").fontSize);
    }

    /// <summary>
    /// The directions that the egg tile shows over 100 frames, with a turn every frame.
    /// </summary>
    static List<string> Directions()
    {
        List<string> shown = new List<string>();
        for (int i = 0; i < 100; i++)
        {
            Program.RunFrames(1);
            shown.Add(Text("number", "Current Egg Direction").text);
        }
        return shown;
    }

    [Fact]
    public void SpawnerTilesCountEggsLaidAndHatched()
    {
        string[] labels = { "Number of Eggs", "Total Eggs Spawned", "Average Egg Color" };
        Program.BuildScene("Level6", labels);
        SpawnEggs spawner = GameObject.Find("EggSpawner").GetComponent<SpawnEggs>();
        spawner.spawnInterval = 1f;
        spawner.hatchTime = 2.5f;
        Program.RunFrames(30);
        Assert.Equal("---", Text("number", "Average Egg Color").text);
        Program.RunFrames(165);
        Assert.Equal("3", Text("number", "Number of Eggs").text);
        Assert.Equal("3", Text("number", "Total Eggs Spawned").text);
        Program.RunFrames(90);
        Assert.Equal("2", Text("number", "Number of Eggs").text);
        Assert.Equal("4", Text("number", "Total Eggs Spawned").text);

        // Ties go to the earlier colour in the order red, blue, green, yellow.
        string[] winners = { "Red", "Blue", "Green", "Yellow" };
        for (int first = 0; first < 4; first++)
        {
            Program.BuildScene("Level6", labels);
            spawner = GameObject.Find("EggSpawner").GetComponent<SpawnEggs>();
            spawner.spawnInterval = 1000f;
            spawner.currentEggs = 4 - first;
            spawner.redEggs = first <= 0 ? 1 : 0;
            spawner.blueEggs = first <= 1 ? 1 : 0;
            spawner.greenEggs = first <= 2 ? 1 : 0;
            spawner.yellowEggs = 1;
            Program.RunFrames(1);
            Assert.Equal(winners[first], Text("number", "Average Egg Color").text);
        }
    }
}
