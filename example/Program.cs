using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part on the console: builds the scene, passes clicks and runs the frames.
/// </summary>
public static class Program
{
    /// <summary>
    /// Arguments: the scene name, then the tiles' labels. Each input line "x y" clicks that cell.
    /// </summary>
    public static void Main(string[] args)
    {
        BuildScene(args[0], args[1..]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] cell = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (cell.Length == 2)
            {
                Click(int.Parse(cell[0]), int.Parse(cell[1]));
            }
            RunFrames(60);
            Console.Write(Board());
        }
    }

    /// <summary>
    /// Loads the scene through a TextSelector, as the menu's button does, then builds it: label i
    /// gets an element tile at (0, i) and its number tile at (1, (i + 1) mod n), column 2 empty.
    /// </summary>
    public static GameManager BuildScene(string sceneName, string[] labels)
    {
        TextSelector selector = new GameObject("Button").AddComponent<TextSelector>();
        selector.destination = sceneName;
        selector.TransitionScene();

        GameManager gm = new GameObject("Game_Manager").AddComponent<GameManager>();
        string scene = SceneManager.loadedScene;
        int.TryParse(new string(scene.Where(char.IsDigit).ToArray()), out gm.levelNum);
        gm.isEndless = scene.StartsWith("Endless");
        gm.rows = labels.Length;
        gm.cols = 3;
        gm.totalTurns = 20;
        new GameObject("Egg").AddComponent<Egg>();
        new GameObject("EggSpawner").AddComponent<SpawnEggs>();
        for (int i = 0; i < labels.Length; i++)
        {
            AddTile("element", labels[i], 0, i);
            AddTile("number", labels[i], 1, (i + 1) % labels.Length);
        }
        SendToAll("Start");
        return gm;
    }

    /// <summary>
    /// A tile: child 0 holds the outline, child 1 the text, as Square.Awake expects.
    /// </summary>
    static void AddTile(string type, string label, int x, int y)
    {
        GameObject tile = new GameObject(label);
        GameObject outline = new GameObject("Outline");
        outline.AddComponent<SpriteRenderer>();
        outline.AddComponent<OutlineBox>();
        outline.transform.SetParent(tile.transform);
        GameObject text = new GameObject("Text");
        text.AddComponent<TextMeshPro>();
        text.transform.SetParent(tile.transform);
        tile.transform.position = new Vector3(x, y, 0f);
        Square square = tile.AddComponent<Square>();
        square.type = type;
        square.value = label;
        square.gridPosition = new Vector2Int(x, y);
    }

    /// <summary>
    /// Clicks the cell (x, y) with the mouse at its centre, 100 pixels a cell.
    /// </summary>
    public static void Click(int x, int y)
    {
        Input.mousePosition = new Vector3(x * 100 + 50, y * 100 + 50, 0f);
        TileAt(x, y)?.gameObject.SendMessage("OnMouseDown");
    }

    public static void RunFrames(int count)
    {
        Time.deltaTime = 1f / 60f;
        for (int i = 0; i < count; i++)
        {
            SendToAll("Update");
        }
    }

    /// <summary>
    /// One line a row, top row first: each tile's text and outline state, "." for an empty cell.
    /// </summary>
    public static string Board()
    {
        GameManager gm = GameObject.Find("Game_Manager").GetComponent<GameManager>();
        string board = "";
        for (int y = gm.rows - 1; y >= 0; y--)
        {
            string row = y.ToString();
            for (int x = 0; x < gm.cols; x++)
            {
                Square square = TileAt(x, y);
                string cell = ".";
                if (square != null)
                {
                    cell = square.transform.GetChild(1).gameObject.GetComponent<TextMeshPro>().text;
                    if (square.ob.state != "")
                    {
                        cell += " (" + square.ob.state + ")";
                    }
                }
                row += " | " + cell.PadRight(36);
            }
            board += row.TrimEnd() + Environment.NewLine;
        }
        return board + Environment.NewLine;
    }

    static Square TileAt(int x, int y)
    {
        return UnityEngine.Object.FindObjectsOfType<Square>().FirstOrDefault(s => s.gridPosition == new Vector2Int(x, y));
    }

    static void SendToAll(string methodName)
    {
        foreach (GameObject obj in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            obj.SendMessage(methodName);
        }
    }
}
