/*
 * Wraps the tile grid as a list of columns, read as map[x][y], and resets the tiles' per-pass
 * flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapValuesStorage
{
    public List<List<TileObjectScript>> map;

    public TileObjectScript GetTileData(int x, int y)
    {
        return map[x][y];

    }

    /// <summary>
    /// Clears the spread, modified and virus-created flags on every tile, so checks gated on them,
    /// such as CreateNewVirusInstanceSelf, apply again.
    /// </summary>
    public void ClearIsSpread()
    {
        foreach (List<TileObjectScript> next in map)
        {
            foreach (TileObjectScript tile in next)
            {
                tile.SetIsSpread(false);
                tile.SetIsModified(false);
                tile.SetIsVirusCreated(false);
            }
        }
    }
}
