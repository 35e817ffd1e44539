/*
 * Holds one map tile's climate values, food sources and virus saturation, along with its grid
 * coordinates and the map it belongs to. The coordinates and map are filled in through the
 * setters.
 */
using UnityEngine;

public class EnviromentValue : MonoBehaviour
{
    private MapValuesStorage map;
    /// <summary>
    /// Grid indices into MapValuesStorage.map: X picks the outer list and Y the inner one, matching
    /// GetTileData(x, y).
    /// </summary>
    private int arrayPositionX;
    private int arrayPositionY;

    public float temperature;
    public float humidity;
    public float altitude;

    public float foodSources;
    public float saturation;

    public int GetX()
    {
        return arrayPositionX;
    }

    public void SetX(int x)
    {
        arrayPositionX = x;
    }

    public int GetY()
    {
        return arrayPositionY;
    }

    public void SetY(int y)
    {
        arrayPositionY = y;
    }

    public MapValuesStorage GetMap()
    {
        return map;
    }

    public void SetMap(MapValuesStorage m)
    {
        map = m;
    }
}
