using UnityEngine;

/// <summary>
/// Runs a level: pairs each element tile with its number tile, swaps the tiles the player clicks,
/// counts turns and aligned pairs, and keeps the clocks that the number tiles show.
/// </summary>
public class GameManager : MonoBehaviour
{
    public int levelNum;
    public bool isEndless;
    public int rows;
    public int cols;
    public int totalTurns;
    public int turnNum = 0;
    public bool turnComplete = false;
    public int totalElements;
    public int elementsAligned;
    public int numBlank;
    public int randInt;
    public int minutes;
    public float seconds;
    public int alignMin;
    public float alignSec;
    public int alignTurn;
    public int endMin;
    public float endSec;
    public int decaSec;
    public float metricSec;

    private Square[] squares;
    private Square selected;
    private bool isSwapping = false;
    private Square[] swapped;
    private Vector3[] targets;

    /// <summary>
    /// Element and number tiles are paired by their exact label text.
    /// </summary>
    void Start()
    {
        squares = FindObjectsOfType<Square>();
        foreach (Square element in squares)
        {
            if (element.type == "element")
            {
                foreach (Square number in squares)
                {
                    if (number.type == "number" && number.value == element.value)
                    {
                        element.matchSquare = number;
                        number.matchSquare = element;
                    }
                }
                totalElements++;
                // Square.Update only refreshes number tiles, so each label is shown once here.
                element.UpdateUIVal();
            }
        }
        numBlank = rows * cols - squares.Length;
        randInt = Random.Range(0, 10);
        CheckAlignment();
    }

    /// <summary>
    /// The first click selects a tile, a second click on it drops the selection and a click on
    /// another tile swaps the two. Clicks during a swap are ignored.
    /// </summary>
    public static void OnDown(Square square)
    {
        GameManager gm = GameObject.Find("Game_Manager").GetComponent<GameManager>();
        if (gm.isSwapping == true)
        {
            return;
        }
        if (gm.selected == null)
        {
            gm.selected = square;
            square.OutlineState("selected");
        }
        else if (gm.selected == square)
        {
            gm.selected = null;
            square.OutlineState("");
        }
        else
        {
            Square other = gm.selected;
            gm.selected = null;
            gm.isSwapping = true;
            // LerpSquare needs targets with z of 0 for its arrival check: Vector2 drops z.
            gm.swapped = new Square[] { other, square };
            gm.targets = new Vector3[] { (Vector2)square.transform.position, (Vector2)other.transform.position };
            other.LerpSquare(gm.targets[0]);
            square.LerpSquare(gm.targets[1]);
            Vector2Int gridPosition = other.gridPosition;
            other.gridPosition = square.gridPosition;
            square.gridPosition = gridPosition;
        }
    }

    void Update()
    {
        // A tile sets turnComplete when it arrives. The two tiles of a swap may arrive a frame
        // apart, and the turn ends when both have.
        if (turnComplete == true)
        {
            turnComplete = false;
            if (isSwapping == true && swapped[0].transform.position == targets[0] && swapped[1].transform.position == targets[1])
            {
                isSwapping = false;
                turnNum++;
                randInt = Random.Range(0, 10);
                CheckAlignment();
            }
        }

        Tick(ref seconds, ref minutes, 1f, 60f);
        Tick(ref alignSec, ref alignMin, 1f, 60f);
        if (isEndless == true)
        {
            Tick(ref endSec, ref endMin, 1f, 60f);
        }
        // Metric seconds last 0.864 s each and carry into decaSec at 100.
        Tick(ref metricSec, ref decaSec, 0.864f, 100f);
    }

    void Tick(ref float sec, ref int min, float secLength, float carry)
    {
        sec += Time.deltaTime / secLength;
        if (sec >= carry)
        {
            sec -= carry;
            min++;
        }
    }

    /// <summary>
    /// An element is aligned when its number tile stands directly to its right. A new alignment
    /// restarts the "since last align" readouts.
    /// </summary>
    void CheckAlignment()
    {
        int aligned = 0;
        foreach (Square element in squares)
        {
            if (element.type == "element")
            {
                Square number = element.matchSquare;
                bool isAligned = number.gridPosition == new Vector2Int(element.gridPosition.x + 1, element.gridPosition.y);
                element.matched = isAligned;
                number.matched = isAligned;
                element.OutlineState("");
                number.OutlineState("");
                if (isAligned)
                {
                    aligned++;
                }
            }
        }
        if (aligned > elementsAligned)
        {
            alignSec = 0f;
            alignMin = 0;
            alignTurn = turnNum;
        }
        elementsAligned = aligned;
    }
}
