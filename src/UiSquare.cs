/*
 * Holds grid position, type, text and connection data for a UI tile, and shows or hides its
 * GameObject.
 */
using UnityEngine;

public class UiSquare : MonoBehaviour
{
    public Vector2Int gridPosition;
    public string squareType = "";
    public string uiText;

    public bool isActive;
    public bool isConnected;
    public int xPos;
    public int yPos;

    public void SetActive(bool isActive)
    {
        this.gameObject.SetActive(isActive);
    }
}
