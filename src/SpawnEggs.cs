using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays an egg of a random colour every spawn interval. Each egg hatches and leaves hatchTime
/// seconds after it was laid.
/// </summary>
public class SpawnEggs : MonoBehaviour
{
    public float spawnInterval = 2f;
    public float hatchTime = 5f;
    public int eggCount = 0;
    public int currentEggs = 0;
    public int redEggs = 0;
    public int blueEggs = 0;
    public int greenEggs = 0;
    public int yellowEggs = 0;

    private float clock = 0f;
    private float spawnTimer = 0f;
    // Eggs there now, oldest first: colour and the time laid.
    private Queue<(string colour, float laid)> eggs = new Queue<(string colour, float laid)>();
    private static string[] colours = { "Red", "Blue", "Green", "Yellow" };

    void Update()
    {
        clock += Time.deltaTime;
        spawnTimer += Time.deltaTime;
        if (spawnTimer >= spawnInterval)
        {
            spawnTimer -= spawnInterval;
            string colour = colours[Random.Range(0, colours.Length)];
            eggs.Enqueue((colour, clock));
            eggCount++;
            CountEgg(colour, 1);
        }
        while (eggs.Count > 0 && clock - eggs.Peek().laid >= hatchTime)
        {
            CountEgg(eggs.Dequeue().colour, -1);
        }
    }

    void CountEgg(string colour, int change)
    {
        currentEggs += change;
        if (colour == "Red")
        {
            redEggs += change;
        }
        else if (colour == "Blue")
        {
            blueEggs += change;
        }
        else if (colour == "Green")
        {
            greenEggs += change;
        }
        else
        {
            yellowEggs += change;
        }
    }
}
