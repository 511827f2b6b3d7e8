using UnityEngine;

/// <summary>
/// Egg that walks over the board and turns every few seconds. A hard egg also walks diagonally.
/// </summary>
public class Egg : MonoBehaviour
{
    public float eggX;
    public float eggY;
    public string moveDir = "Up";
    public bool hardEgg = false;
    public float speed = 1f;
    public float turnInterval = 3f;

    private float turnTimer = 0f;
    private GameManager gm;
    // The first four are for every egg, the diagonals for a hard egg only.
    private static string[] directions = { "Up", "Down", "Left", "Right", "Up-Left", "Up-Right", "Down-Left", "Down-Right" };

    void Start()
    {
        gm = GameObject.Find("Game_Manager").GetComponent<GameManager>();
        eggX = transform.position.x;
        eggY = transform.position.y;
    }

    void Update()
    {
        turnTimer += Time.deltaTime;
        if (turnTimer >= turnInterval)
        {
            turnTimer -= turnInterval;
            moveDir = directions[Random.Range(0, hardEgg ? directions.Length : 4)];
        }

        float step = speed * Time.deltaTime;
        if (moveDir.StartsWith("Up"))
        {
            eggY += step;
        }
        else if (moveDir.StartsWith("Down"))
        {
            eggY -= step;
        }
        if (moveDir.EndsWith("Left"))
        {
            eggX -= step;
        }
        else if (moveDir.EndsWith("Right"))
        {
            eggX += step;
        }
        // The egg stays on the board.
        eggX = Mathf.Clamp(eggX, 0f, gm.cols);
        eggY = Mathf.Clamp(eggY, 0f, gm.rows);
        transform.position = new Vector3(eggX, eggY, transform.position.z);
    }
}
