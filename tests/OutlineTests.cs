/*
 * Gives the other tests lookups of tiles and their text by type and label, and checks how a tile's
 * outline shows matching and selection.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The Unity stand-in keeps its scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class OutlineTests
{
    // A tile of the scene that the example built.
    public static Square Tile(string type, string label)
    {
        // Single throws unless exactly one tile has this type and label, so a label must be unique
        // within its type.
        return UnityEngine.Object.FindObjectsOfType<Square>().Single(s => s.type == type && s.value == label);
    }

    public static TextMeshPro Text(string label)
    {
        // The text sits on the tile's second child.
        return Tile("number", label).transform.GetChild(1).gameObject.GetComponent<TextMeshPro>();
    }

    [Fact]
    public void MatchedTilesShowTheirCorrectSideUnlessSelected()
    {
        Program.BuildScene("Level1", new[] { "Current Turn", "Time" });
        Square element = Tile("element", "Current Turn");
        Square number = Tile("number", "Current Turn");
        SpriteRenderer sprite = number.ob.gameObject.GetComponent<SpriteRenderer>();
        Assert.False(sprite.enabled);

        element.matched = true;
        number.matched = true;
        // With an empty request, a matched tile shows its correct side, and the number tile's
        // sprite is drawn and flipped. A selection overrides this, unflipping and recolouring the
        // sprite.
        element.OutlineState("");
        number.OutlineState("");
        Assert.Equal("correct-l", element.ob.state);
        Assert.Equal("correct-r", number.ob.state);
        Assert.True(sprite.enabled && sprite.flipX);

        number.OutlineState("selected");
        Assert.Equal("selected", number.ob.state);
        Assert.False(sprite.flipX);
        Assert.NotEqual(Color.green, sprite.color);
    }
}
