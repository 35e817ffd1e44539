/*
 * Builds an offset-row grid of tile objects and shapes its terrain. CreateMap instantiates the
 * rows, stores them in a MapValuesStorage and links each tile to its adjacent tiles. AddNodes
 * picks random tiles, gives each an extreme temperature, humidity or altitude, and spreads it
 * breadth-first through the shared spreadTiles queue, pulling each step back toward the midpoint
 * and recomputing foodSources. AddSettlements places settlement prefabs on random tiles with
 * positive foodSources. CreateMap must run first, since the others index the stored grid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MapGenerator : MonoBehaviour {

    public GameObject tilePrefab;
    public GameObject settlementPrefab;

    /// <summary>
    /// Grid as map[row][column]; a tile's EnviromentValue X holds its row and Y its column.
    /// </summary>
    private MapValuesStorage map;

    /// <summary>
    /// Breadth-first work queue, rebuilt for each node in AddNodes and filled by SpreadValue.
    /// </summary>
    private Queue spreadTiles;

    /// <summary>
    /// Null until CreateMap has run.
    /// </summary>
    public MapValuesStorage GetMap()
    {
        return this.map;
    }

    public void CreateMap (int x, int y)
    {
        this.map = new MapValuesStorage();
        this.map.map = new List<List<TileObjectScript>>();
        GameObject oneTile;
        Vector3 offset = new Vector3(0, 0, 0);
        List<TileObjectScript> row;
        bool offsetRowBool = true;
        for(int j = 0; j < y; j++)
        {
            row = new List<TileObjectScript>();
            for(int i = 0; i < x; i++)
            {
                oneTile = Instantiate(tilePrefab);
                // Positions are added to the prefab's own position: columns 1.1 apart on x, rows
                // 1.35 apart toward negative z.
                oneTile.transform.position = oneTile.transform.position + offset;
                offset.x += 1.1f;
                row.Add(oneTile.GetComponent<TileObjectScript>());
                // SetX gets the row index j and SetY the column index i, matching the map[x][y]
                // indexing in ConnectNeighbors and SpreadValue.
                oneTile.GetComponent<EnviromentValue>().SetX(j);
                oneTile.GetComponent<EnviromentValue>().SetY(i);
                oneTile.GetComponent<EnviromentValue>().SetMap(this.map);
                // These are the midpoints ModifyValues steps toward: temperature and humidity 50,
                // altitude 10.
                oneTile.GetComponent<EnviromentValue>().temperature = 50;
                oneTile.GetComponent<EnviromentValue>().humidity = 50;
                oneTile.GetComponent<EnviromentValue>().altitude = 10;
            }
            offset.z -= 1.35f;
            offset.x = 0;
            // offsetRowBool is true after row 0, so every odd row starts 0.55 further on x, half a
            // column; e.g. row 1 column 0 sits at x 0.55, between row 0's columns 0 and 1.
            if (offsetRowBool)
            {
                offset.x += 0.55f;
            }
            offsetRowBool = !offsetRowBool;
            this.map.map.Add(row);
        }

        // Runs after all rows exist, because tiles link to the rows on both sides.
        this.ConnectNeighbors();
    }

    /// <summary>
    /// Links each tile to up to six neighbours: left and right in its row plus two tiles in each
    /// adjacent row. Since odd rows sit half a tile right, an even row's column y touches columns
    /// y-1 and y beside it, an odd row's touches y and y+1; at an edge column only one remains.
    /// Example: row 2 column 0 gets row 2 column 1 plus column 0 of rows 1 and 3.
    /// </summary>
    public void ConnectNeighbors ()
    {
        foreach(List<TileObjectScript> list in this.map.map)
        {
            foreach(TileObjectScript tile in list)
            {
                int x = tile.GetTileData().GetX();
                int y = tile.GetTileData().GetY();
                if(y != 0)
                {
                    tile.AddNeighbor(this.map.map[x][(y - 1)]);
                }
                if(y != list.Count - 1)
                {
                    tile.AddNeighbor(this.map.map[x][(y + 1)]);
                }

                if (x != 0)
                {
                    if (x % 2 == 0) // is even
                    {
                        if(y != 0)
                        {
                            tile.AddNeighbor(this.map.map[(x - 1)][(y - 1)]);
                            tile.AddNeighbor(this.map.map[(x - 1)][(y)]);
                        }
                        else
                        {
                            tile.AddNeighbor(this.map.map[(x - 1)][(y)]);
                        }
                    }
                    else // is odd
                    {
                        if (y != list.Count - 1)
                        {
                            tile.AddNeighbor(this.map.map[(x - 1)][(y)]);
                            tile.AddNeighbor(this.map.map[(x - 1)][(y + 1)]);
                        }
                        else
                        {
                            tile.AddNeighbor(this.map.map[(x - 1)][(y)]);
                        }
                    }
                }

                if (x != this.map.map.Count - 1)
                {
                    if (x % 2 == 0) // is even
                    {
                        if (y != 0)
                        {
                            tile.AddNeighbor(this.map.map[(x + 1)][(y - 1)]);
                            tile.AddNeighbor(this.map.map[(x + 1)][(y)]);
                        }
                        else
                        {
                            tile.AddNeighbor(this.map.map[(x + 1)][(y)]);
                        }
                    }
                    else // is odd
                    {
                        if (y != list.Count - 1)
                        {
                            tile.AddNeighbor(this.map.map[(x + 1)][(y)]);
                            tile.AddNeighbor(this.map.map[(x + 1)][(y + 1)]);
                        }
                        else
                        {
                            tile.AddNeighbor(this.map.map[(x + 1)][(y)]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each node is placed and fully flooded before the next, so later nodes act on the grid as
    /// earlier floods left it.
    /// </summary>
    public void AddNodes (int numberOfNodes)
    {
        TileObjectScript tile;
        int xPos = 0;
        int yPos = 0;
        int nodeType = 0;
        for (int i = 0; i < numberOfNodes; i++)
        {
            // Random.value spans 0 to 1 inclusive, so rounding value*(n-1) gives 0..n-1 with both
            // end indices half as likely; with 10 columns only values below 1/18 give column 0.
            xPos = (int)Mathf.Round(UnityEngine.Random.value * (this.map.map[0].Count - 1));
            yPos = (int)Mathf.Round(UnityEngine.Random.value * (this.map.map.Count - 1));
            tile = this.map.map[yPos][xPos];
            // Types 0 to 4, ends half as likely: 0 temperature 0-20, 1 temperature 80-100, 2
            // humidity 0-20, 3 humidity 80-100, 4 altitude 60-80.
            nodeType = (int)Mathf.Round(UnityEngine.Random.value * 4);
            switch (nodeType)
            {
                case 0:
                    tile.GetTileData().temperature = Mathf.Round(UnityEngine.Random.value * 20);
                    break;
                case 1:
                    tile.GetTileData().temperature = Mathf.Round(UnityEngine.Random.value * 20 + 80);
                    break;
                case 2:
                    tile.GetTileData().humidity = Mathf.Round(UnityEngine.Random.value * 20);
                    break;
                case 3:
                    tile.GetTileData().humidity = Mathf.Round(UnityEngine.Random.value * 20 + 80);
                    break;
                case 4:
                    tile.GetTileData().altitude = Mathf.Round(UnityEngine.Random.value * 20 + 60);
                    break;
            }
            // Flagging the node modified keeps ModifyValues from overwriting it; flagging it
            // spread keeps it from being queued again.
            tile.SetIsSpread(true);
            tile.SetIsModified(true);
            this.spreadTiles = new Queue();
            this.spreadTiles.Enqueue(tile);
            // Each dequeued tile modifies its unmodified neighbours from its own values, so the
            // change moves outward ring by ring from the node.
            while (this.spreadTiles.Count > 0)
            {
                tile = (TileObjectScript)this.spreadTiles.Dequeue();
                this.SpreadValue(tile, nodeType);
            }
            this.map.ClearIsSpread();
        }
    }

    /// <summary>
    /// Calls AdjustColor and AdjustAltitude on the dequeued tile, whose values are already final,
    /// then visits the same neighbour set ConnectNeighbors builds. An unmodified neighbour gets new
    /// values from this tile and is queued once, guarded by its spread flag; a modified one is
    /// skipped, so each tile changes at most once per flood.
    /// </summary>
    private void SpreadValue (TileObjectScript tile, int nodeType)
    {
        tile.AdjustColor();
        tile.AdjustAltitude();
        int x = tile.GetTileData().GetX();
        int y = tile.GetTileData().GetY();
        TileObjectScript target;

        if (y != 0)
        {
            target = this.map.map[(x)][(y - 1)];
            if (!target.GetIsModified())
            {
                this.ModifyValues(target, nodeType, tile);
                if (!target.GetIsSpread())
                {
                    this.spreadTiles.Enqueue(target);
                    target.SetIsSpread(true);
                }
            }
        }

        // Column bounds use row 0's length, valid since every row has the same length.
        if (y != this.map.map[0].Count - 1)
        {
            target = this.map.map[(x)][(y + 1)];
            if (!target.GetIsModified())
            {
                this.ModifyValues(target, nodeType, tile);
                if (!target.GetIsSpread())
                {
                    this.spreadTiles.Enqueue(target);
                    target.SetIsSpread(true);
                }
            }
        }

        if (x % 2 == 1) // is odd
        {
            if (x != 0)
            {
                target = this.map.map[(x - 1)][(y)];
                if (!target.GetIsModified())
                {
                    this.ModifyValues(target, nodeType, tile);
                    if (!target.GetIsSpread())
                    {
                        this.spreadTiles.Enqueue(target);
                        target.SetIsSpread(true);
                    }
                }
            }
            if (y != this.map.map[0].Count - 1 && x != 0)
            {
                target = this.map.map[(x - 1)][(y + 1)];
                if (!target.GetIsModified())
                {
                    this.ModifyValues(target, nodeType, tile);
                    if (!target.GetIsSpread())
                    {
                        this.spreadTiles.Enqueue(target);
                        target.SetIsSpread(true);
                    }
                }
            }
            if (x != this.map.map.Count - 1)
            {
                target = this.map.map[(x + 1)][(y)];
                if (!target.GetIsModified())
                {
                    this.ModifyValues(target, nodeType, tile);
                    if (!target.GetIsSpread())
                    {
                        this.spreadTiles.Enqueue(target);
                        target.SetIsSpread(true);
                    }
                }
            }
            if (y != this.map.map[0].Count - 1 && x != this.map.map.Count - 1)
            {
                target = this.map.map[(x + 1)][(y + 1)];
                if (!target.GetIsModified())
                {
                    this.ModifyValues(target, nodeType, tile);
                    if (!target.GetIsSpread())
                    {
                        this.spreadTiles.Enqueue(target);
                        target.SetIsSpread(true);
                    }
                }
            }
        }
        else // is even
        {
            if (x != 0)
            {
                target = this.map.map[(x - 1)][(y)];
                if (!target.GetIsModified())
                {
                    this.ModifyValues(target, nodeType, tile);
                    if (!target.GetIsSpread())
                    {
                        this.spreadTiles.Enqueue(target);
                        target.SetIsSpread(true);
                    }
                }
            }
            if (y != 0 && x != 0)
            {
                target = this.map.map[(x - 1)][(y - 1)];
                if (!target.GetIsModified())
                {
                    this.ModifyValues(target, nodeType, tile);
                    if (!target.GetIsSpread())
                    {
                        this.spreadTiles.Enqueue(target);
                        target.SetIsSpread(true);
                    }
                }
            }
            if (x != this.map.map.Count - 1)
            {
                target = this.map.map[(x + 1)][(y)];
                if (!target.GetIsModified())
                {
                    this.ModifyValues(target, nodeType, tile);
                    if (!target.GetIsSpread())
                    {
                        this.spreadTiles.Enqueue(target);
                        target.SetIsSpread(true);
                    }
                }
            }
            if (y != 0 && x != this.map.map.Count - 1)
            {
                target = this.map.map[(x + 1)][(y - 1)];
                if (!target.GetIsModified())
                {
                    this.ModifyValues(target, nodeType, tile);
                    if (!target.GetIsSpread())
                    {
                        this.spreadTiles.Enqueue(target);
                        target.SetIsSpread(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves the tile one step from the source's value: above 50 it drops 10, otherwise it rises
    /// 10, plus a random -2..2. From a 90 node this gives about 80, 70, 60, 50, then 60 again,
    /// settling around 50. Altitude only drops, while the source is above 10: 70 gives about 60, 50
    /// and so on down to near 10.
    /// </summary>
    private void ModifyValues (TileObjectScript tile, int nodeType, TileObjectScript source)
    {
        tile.SetIsModified(true);
        float temp;
        if(nodeType == 0 || nodeType == 1)
        {
            temp = source.GetTileData().temperature;
            if (temp > 50f)
            {
                tile.GetTileData().temperature = temp - 10 + Mathf.Round(UnityEngine.Random.value * 4 - 2);
            }
            else
            {
                tile.GetTileData().temperature = temp + 10 + Mathf.Round(UnityEngine.Random.value * 4 - 2);
            }
        }
        if (nodeType == 2 || nodeType == 3)
        {
            temp = source.GetTileData().humidity;
            if (temp > 50f)
            {
                tile.GetTileData().humidity = temp - 10 + Mathf.Round(UnityEngine.Random.value * 4 - 2);
            }
            else
            {
                tile.GetTileData().humidity = temp + 10 + Mathf.Round(UnityEngine.Random.value * 4 - 2);
            }
        }
        if (nodeType == 4)
        {
            temp = source.GetTileData().altitude;
            if (temp > 10f)
            {
                tile.GetTileData().altitude = temp - 10 + Mathf.Round(UnityEngine.Random.value * 4 - 2);
            }
        }

        // Food is humidity minus temperature's distance from 50, weighted by 20/(altitude+1)
        // clamped to 0.2..1. Example: humidity 50, temperature 80, altitude 10 gives 50 - 30 = 20;
        // at altitude 99 the weight is 0.2, giving 44. The node tile never comes here.
        tile.GetTileData().foodSources = tile.GetTileData().humidity - (Mathf.Abs(tile.GetTileData().temperature - 50) * Mathf.Clamp((20 / (tile.GetTileData().altitude + 1)), 0.2f, 1f));
    }

    /// <summary>
    /// A pick whose tile already has a SettlementObject below it or has foodSources at or below 0
    /// is retried by decrementing i, so the call returns only after numberOfSettlements placements
    /// and needs that many eligible tiles to end.
    /// </summary>
    public void AddSettlements(int numberOfSettlements)
    {
        int xPos;
        int yPos;
        TileObjectScript tile;
        SettlementObject settlement;
        GameObject settlementObject;
        for (int i = 0; i < numberOfSettlements; i++)
        {
            xPos = (int)Mathf.Round(UnityEngine.Random.value * (this.map.map.Count - 1));
            yPos = (int)Mathf.Round(UnityEngine.Random.value * (this.map.map[0].Count - 1));
            tile = this.map.map[xPos][yPos];
            settlement = tile.GetComponentInChildren<SettlementObject>();
            if(settlement == null && tile.GetTileData().foodSources > 0f)
            {
                settlementObject = Instantiate(this.settlementPrefab);
                // Keeps the prefab's own height and takes the tile's x and z; parenting to the
                // tile lets GetComponentInChildren on the tile find it, as the duplicate check
                // above relies on.
                settlementObject.transform.position = new Vector3(tile.transform.position.x, settlementObject.transform.position.y, tile.transform.position.z);
                settlementObject.transform.parent = tile.transform;
                settlement = settlementObject.GetComponent<SettlementObject>();
                // Population is foodSources times a rounded multiplier of 50 to 150; foodSources
                // 20 with multiplier 100 gives 2000.
                settlement.GetValues().population = Mathf.Round(tile.GetTileData().foodSources * Mathf.Round(UnityEngine.Random.value * 100 + 50));
                settlement.AdjustSettlementSize();
                settlement.AdjustFocus();
            }
            else
            {
                i--;
            }
        }
    }
}
