/*
 * A grid tile that glides to a target position, reports clicks to the game manager, and shows a
 * label. For "number" tiles, the label is read from game state every frame, and the value string
 * picks which readout. Awake caches the tile's outline and label from its children and finds the
 * manager by object name. Depending on level and endless mode, it also finds either the egg
 * spawner or the egg. LerpSquare is called once to set a target, then Update drives it until
 * arrival, when it clears the outline and sets the manager's turnComplete flag.
 */
using UnityEngine;
using TMPro;
using System;

public class Square : MonoBehaviour
{
    public Vector2Int gridPosition;
    public bool isActive;
    public bool isCorrect;
    /// <summary>
    /// When true, OutlineState swaps any requested state other than "selected" for a match state
    /// chosen by type.
    /// </summary>
    public bool matched = false;
    /// <summary>
    /// Only "number" and "element" are handled here; any other type gets no label text from this
    /// class.
    /// </summary>
    public string type;
    /// <summary>
    /// For number tiles this picks the readout in UpdateUIVal; element tiles show it as their text.
    /// </summary>
    public string value;
    public OutlineBox ob;
    /// <summary>
    /// Stored only when a move starts; later LerpSquare calls ignore their argument until the tile
    /// arrives.
    /// </summary>
    private Vector3 targetPos;
    /// <summary>
    /// World units per second handed to MoveTowards.
    /// </summary>
    public float speed = 5f;
    public Square matchSquare;
    private bool isMoving = false;

    private GameManager gm;
    private TextMeshPro text;
    private Egg eg;
    private SpawnEggs egSpwn;

    void Awake()
    {
        // Child order is required: index 0 must carry the OutlineBox and index 1 the TextMeshPro
        // label.
        ob = gameObject.transform.GetChild(0).gameObject.GetComponent<OutlineBox>();
        gm = GameObject.Find("Game_Manager").GetComponent<GameManager>();
        text = gameObject.transform.GetChild(1).gameObject.GetComponent<TextMeshPro>();
        // Level 6 outside endless uses the egg spawner; level 4 and up, or endless beyond level 1,
        // use the single egg. Egg-based readouts rely on the matching branch here having run.
        if (gm.levelNum == 6 && gm.isEndless == false)
        {
            egSpwn = GameObject.Find("EggSpawner").GetComponent<SpawnEggs>();
        }
        else if (gm.levelNum >= 4 || (gm.isEndless == true && gm.levelNum > 1))
        {
            eg = GameObject.Find("Egg").GetComponent<Egg>();
        }
    }

    void OnMouseDown()
    {
        // The tile passes itself to the manager's static handler, so selection and swapping logic
        // stays in GameManager.
        GameManager.OnDown(this);
    }

    void Update()
    {
        // Continues a move already started by an outside LerpSquare call.
        if (isMoving == true)
        {
            LerpSquare(targetPos);
        }

        // Number labels refresh every frame so timers, counters and mouse readouts stay current.
        if (type == "number")
        {
            UpdateUIVal();
        }
    }

    /// <summary>
    /// On the first call it only stores the target and starts the move, so the tile does not shift
    /// that frame. Later calls step toward the stored target, which means a new target passed
    /// mid-move is ignored.
    /// </summary>
    public void LerpSquare(Vector3 tPos)
    {
        if (isMoving == false)
        {
            targetPos = tPos;
            isMoving = true;
        }
        else if (isMoving == true)
        {
            // Position goes through Vector2 and returns with z of 0, so arrival below needs a
            // target whose z is also 0.
            transform.position = Vector2.MoveTowards(transform.position, targetPos, Time.deltaTime * speed);

            // MoveTowards lands exactly on the target once it is within one step, so this test
            // ends the move.
            if (transform.position == targetPos)
            {
                isMoving = false;
                OutlineState("");
                // Tells the manager the move has finished.
                gm.turnComplete = true;
            }
        }
    }

    /// <summary>
    /// The parameter hides the isActive field, which this method leaves unchanged; only the
    /// GameObject is shown or hidden.
    /// </summary>
    public void SetActive(bool isActive)
    {
        this.gameObject.SetActive(isActive);
    }

    public void OutlineState(string state)
    {
        // For example, OutlineState("") on a matched number tile sets "correct-r", while a matched
        // tile asked for "selected" still shows "selected".
        if (state != "selected" && matched == true && type == "element")
        {
            state = "correct-l";
        }
        else if (state != "selected" && matched == true && type == "number")
        {
            state = "correct-r";
        }
        
        ob.SetState(state);
    }

    public void UpdateUIVal()
    {
        if (type == "number")
        {
            // Size resets to 8 on each call, so readouts that set no size of their own use 8, and
            // an unknown value keeps its old text at size 8.
            text.fontSize = 8f;
            if (value == "Current Turn")
            {
                text.text = gm.turnNum.ToString();
            }
            else if (value == "Turns Remain-ing")
            {
                text.text = (gm.totalTurns - gm.turnNum).ToString();
            }
            else if (value == "Aligned Elements")
            {
                text.text = gm.elementsAligned.ToString();
            }
            else if (value == "Total Elements")
            {
                text.text = gm.totalElements.ToString();
            }
            else if (value == "Time")
            {
                // Whole seconds under 10 get a leading zero. For example, 3 minutes and 7.6
                // seconds shows "3:07", because the cast drops the fraction.
                if (gm.seconds < 10f)
                {
                    text.text = gm.minutes.ToString() + ":0" + ((int)gm.seconds).ToString();
                }
                else
                {
                    text.text = gm.minutes.ToString() + ":" + ((int)gm.seconds).ToString();
                }
                // Two-digit minutes widen the text, so the font shrinks to 4.
                if (gm.minutes >= 10)
                {
                    text.fontSize = 4f;
                }
                else
                {
                    text.fontSize = 5f;
                }
            }
            else if (value == "Current Level")
            {
                text.text = gm.levelNum.ToString();
            }
            else if (value == "The Number 6")
            {
                text.text = "6";
            }
            else if (value == "Egg X Position")
            {
                text.text = ((int)eg.eggX).ToString();
                text.fontSize = 7f;
            }
            else if (value == "Egg Y Position")
            {
                text.text = ((int)eg.eggY).ToString();
                text.fontSize = 7f;
            }
            else if (value == "Current Turn (Base 4)")
            {
                int turnNum = gm.turnNum;
                int realNum = 0;
                int place = 1;
                // Builds base-4 digits as a decimal-looking number, lowest first. For turn 27: 3
                // gives 3, 6 gives 20 and 1 gives 100, so "123".
                while (turnNum > 0)
                {
                    realNum = realNum + turnNum % 4 * place;
                    turnNum = turnNum / 4;
                    place = place * 10;
                }
                text.text = realNum.ToString();
                // Three or more digits would overflow the tile, so the size drops to 6.
                if (realNum >= 100)
                {
                    text.fontSize = 6f;
                }
                
            }
            else if (value == "Avoga-dro's Number")
            {
                text.text = "6.02214 09e+23";
                text.fontSize = 3f;
            }
            else if (value == "Random Number")
            {
                text.text = gm.randInt.ToString();
            }
            else if (value == "Number of Eggs")
            {
                text.text = egSpwn.currentEggs.ToString();
            }
            else if (value == "Average Egg Color")
            {
                
                    // With no eggs the label is dashes. Ties go to the colour tested first in the
                    // order red, blue, green, yellow, so 2 red and 2 blue shows "Red".
                    if (egSpwn.currentEggs == 0)
                    {
                        text.text = "---";
                    }
                    else if (egSpwn.redEggs >= egSpwn.blueEggs && egSpwn.redEggs >= egSpwn.greenEggs && egSpwn.redEggs >= egSpwn.yellowEggs)
                    {
                        text.text = "Red";
                    text.fontSize = 5f;
                }
                    else if (egSpwn.blueEggs >= egSpwn.greenEggs && egSpwn.blueEggs >= egSpwn.yellowEggs)
                    {
                        text.text = "Blue";
                    text.fontSize = 4f;
                }
                    else if (egSpwn.greenEggs >= egSpwn.yellowEggs)
                    {
                        text.text = "Green";
                    text.fontSize = 3.5f;
                }
                    else
                    {
                        text.text = "Yellow";
                    text.fontSize = 3.2f;
                }
                
            }
            else if (value == "Total Eggs Spawned")
            {
                text.text = egSpwn.eggCount.ToString();
                if (egSpwn.eggCount >= 100)
                {
                    text.fontSize = 6f;
                }
                // Both checks run, so a count of 1000 or more first takes size 6 and is then
                // overridden to 4.
                if (egSpwn.eggCount >= 1000)
                {
                    text.fontSize = 4f;
                }
            }
            else if (value == "Current Turn^2 (Base16)")
            {
                // Lowercase hexadecimal of the squared turn. For turn 20 the square is 400, which
                // shows "190" and, being at least 256, gets size 6.
                text.text = Convert.ToString(gm.turnNum * gm.turnNum, 16);
                if (gm.turnNum * gm.turnNum >= 256)
                {
                    text.fontSize = 6f;
                }
                if (gm.turnNum * gm.turnNum >= 4096)
                {
                    text.fontSize = 4f;
                }

            }
            else if (value == "Number of Blank Tiles")
            {
                text.text = gm.numBlank.ToString();
            }
            else if (value == "The Number 23")
            {
                text.text = "23";
            }
            else if (value == "Time Since Last Align")
            {
                if (gm.alignSec < 10f)
                {
                    text.text = gm.alignMin.ToString() + ":0" + ((int)gm.alignSec).ToString();
                }
                else
                {
                    text.text = gm.alignMin.ToString() + ":" + ((int)gm.alignSec).ToString();
                }
                if (gm.alignMin >= 10)
                {
                    text.fontSize = 4f;
                }
                else
                {
                    text.fontSize = 5f;
                }
            }
            else if (value == "Turns Since Last Align")
            {
                // Counts turns since the turn the manager recorded in alignTurn.
                text.text = (gm.turnNum - gm.alignTurn).ToString();
            }
            else if (value == "Current Turn (Base 8)")
            {
                int turnNum = gm.turnNum;
                int realNum = 0;
                int place = 1;
                // Same digit building in base 8. For turn 75: 3 gives 3, 9 gives 10 and 1 gives
                // 100, so "113".
                while (turnNum > 0)
                {
                    realNum = realNum + turnNum % 8 * place;
                    turnNum = turnNum / 8;
                    place = place * 10;
                }
                text.text = realNum.ToString();
                if (realNum >= 100)
                {
                    text.fontSize = 6f;
                }

            }
            else if (value == "Un-aligned Elements")
            {
                text.text = (gm.totalElements - gm.elementsAligned).ToString();
            }
            else if (value == "191 in Hex")
            {
                text.text = "bf";
            }
            else if (value == "Mouse X Position")
            {
                text.text = ((int)Input.mousePosition.x).ToString();
                // Input.mousePosition is in screen pixels. Values of 100 or more, or negative ones
                // with their minus sign, get a smaller font.
                if ((int)Input.mousePosition.x >= 100 || (int)Input.mousePosition.x < 0)
                {
                    text.fontSize = 6f;
                }
                if ((int)Input.mousePosition.x >= 1000)
                {
                    text.fontSize = 4f;
                }
            }
            else if (value == "Mouse Y Position")
            {
                text.text = ((int)Input.mousePosition.y).ToString();
                if ((int)Input.mousePosition.y >= 100 || (int)Input.mousePosition.y < 0)
                {
                    text.fontSize = 6f;
                }
                if ((int)Input.mousePosition.y >= 1000)
                {
                    text.fontSize = 4f;
                }
            }
            else if (value == "Total Time in Endless")
            {
                if (gm.endSec < 10f)
                {
                    text.text = gm.endMin.ToString() + ":0" + ((int)gm.endSec).ToString();
                }
                else
                {
                    text.text = gm.endMin.ToString() + ":" + ((int)gm.endSec).ToString();
                }
                if (gm.endMin >= 10)
                {
                    text.fontSize = 4f;
                }
                else
                {
                    text.fontSize = 5f;
                }
            }
            else if (value == "Time (Metric)")
            {
                // Same minutes-and-seconds layout as the other clocks, using the manager's decaSec
                // and metricSec fields.
                if (gm.metricSec < 10f)
                {
                    text.text = gm.decaSec.ToString() + ":0" + ((int)gm.metricSec).ToString();
                }
                else
                {
                    text.text = gm.decaSec.ToString() + ":" + ((int)gm.metricSec).ToString();
                }
                if (gm.decaSec >= 10)
                {
                    text.fontSize = 4f;
                }
                else
                {
                    text.fontSize = 5f;
                }
            }
            else if (value == "Current Egg Direction")
            {
                text.text = eg.moveDir;
                // Hard eggs use a smaller font than normal eggs.
                if (eg.hardEgg == false)
                {
                    text.fontSize = 3.5f;
                }
                else
                {
                    text.fontSize = 2.5f;
                }
            }
            else if (value == "Random Number ^2")
            {
                text.text = (gm.randInt * gm.randInt).ToString();
            }
            else if (value == "Total Grid Size")
            {
                // Multiplies the manager's rows and cols.
                text.text = (gm.rows * gm.cols).ToString();
            }

        }
        else if (type == "element")
        {
            text.text = value;
            // Element tiles never pass the size reset above. Only these three long names are
            // shrunk, and others keep whatever size the label already had.
            if (value == "Time Since Last Align" || value == "Turns Since Last Align" || value == "Total Time in Endless")
            {
                text.fontSize = 2.4f;
            }
        }
    }
}
