/*
 * Inspector hooks that build a map, add nodes and add settlements with serialized sizes and
 * counts; CreateMap must run first, as the other two read its grid.
 */
using UnityEngine;

public class MapGeneratorTest : MonoBehaviour {

    public MapGenerator map;
    public int gridSizeX;
    public int gridSizeY;
    public int numberOfNodes;
    public int numberOfSettlements;

    public void TestRunPopulateMap ()
    {
        map.CreateMap(gridSizeX, gridSizeY);
    }

    public void TestRunAddNodes ()
    {
        map.AddNodes(numberOfNodes);
    }

    public void TestRunAddSettlements ()
    {
        map.AddSettlements(numberOfSettlements);
    }
}
