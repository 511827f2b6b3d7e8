using UnityEngine;

/// <summary>
/// Outline of a tile, on the tile's child 0. Hidden for "", yellow when selected and green when
/// correct, flipped for the right-hand variant "correct-r".
/// </summary>
public class OutlineBox : MonoBehaviour
{
    public string state = "";
    private SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    public void SetState(string state)
    {
        this.state = state;
        spriteRenderer.enabled = state != "";
        if (state == "selected")
        {
            spriteRenderer.color = Color.yellow;
        }
        else
        {
            spriteRenderer.color = Color.green;
        }
        spriteRenderer.flipX = state == "correct-r";
    }
}
