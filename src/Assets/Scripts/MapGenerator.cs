using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MapGenerator : MonoBehaviour {

    public GameObject tilePrefab;
    public GameObject settlementPrefab;

    private MapValuesStorage map;

    private Queue spreadTiles;

    public MapValuesStorage GetMap()
    {
        return this.map;
    }

    public void CreateMap (int x, int y)
    {
        this.map = new MapValuesStorage();
        this.map.map = new List<List<TileObjectScript>>();
        GameObject oneTile;
        Vector3 placeholder = new Vector3(0, 0, 0);
        List<TileObjectScript> row;
        bool offsetRowBool = true;
        for(int j = 0; j < y; j++)
        {
            row = new List<TileObjectScript>();
            for(int i = 0; i < x; i++)
            {
                oneTile = Instantiate(tilePrefab);
                oneTile.transform.position = oneTile.transform.position + placeholder;
                placeholder.x += 1.1f;
                row.Add(oneTile.GetComponent<TileObjectScript>());
                oneTile.GetComponent<EnviromentValue>().SetX(j);
                oneTile.GetComponent<EnviromentValue>().SetY(i);
                oneTile.GetComponent<EnviromentValue>().SetMap(this.map);
                oneTile.GetComponent<EnviromentValue>().temperature = 50;
                oneTile.GetComponent<EnviromentValue>().humidity = 50;
                oneTile.GetComponent<EnviromentValue>().altitude = 10;
            }
            placeholder.z -= 1.35f;
            placeholder.x = 0;
            if (offsetRowBool)
            {
                placeholder.x += 0.55f;
            }
            offsetRowBool = !offsetRowBool;
            this.map.map.Add(row);
        }

        this.ConnectNeighbors();
    }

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

    public void AddNodes (int x)
    {
        TileObjectScript tile;
        int xPos = 0;
        int yPos = 0;
        int random = 0;
        int randomValue = 0;
        for (int i = 0; i < x; i++)
        {
            xPos = (int)Mathf.Round(UnityEngine.Random.value * (this.map.map[0].Count - 1));
            yPos = (int)Mathf.Round(UnityEngine.Random.value * (this.map.map.Count - 1));
            List<TileObjectScript> currentX = this.map.map[yPos];
            tile = currentX[xPos];
            random = (int)Mathf.Round(UnityEngine.Random.value * 4);
            switch (random)
            {
                case 0:
                    randomValue = (int)Mathf.Round(UnityEngine.Random.value * 20);
                    tile.GetTileData().temperature = randomValue;
                    break;
                case 1:
                    randomValue = (int)Mathf.Round(UnityEngine.Random.value * 20 + 80);
                    tile.GetTileData().temperature = randomValue;
                    break;
                case 2:
                    randomValue = (int)Mathf.Round(UnityEngine.Random.value * 20);
                    tile.GetTileData().humidity = randomValue;
                    break;
                case 3:
                    randomValue = (int)Mathf.Round(UnityEngine.Random.value * 20 + 80);
                    tile.GetTileData().humidity = randomValue;
                    break;
                case 4:
                    randomValue = (int)Mathf.Round(UnityEngine.Random.value * 20 + 60);
                    tile.GetTileData().altitude = randomValue;
                    break;
            }
            tile.SetIsSpread(true);
            tile.SetIsModified(true);
            this.spreadTiles = new Queue();
            this.spreadTiles.Enqueue(tile);
            while (this.spreadTiles.Count > 0)
            {
                tile = (TileObjectScript)this.spreadTiles.Dequeue();
                this.SpreadValue(tile, random);
            }
            this.map.ClearIsSpread();
        }
    }

    private void SpreadValue (TileObjectScript tile, int para)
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
                this.ModifyValues(target, para, tile);
                if (!target.GetIsSpread())
                {
                    this.spreadTiles.Enqueue(target);
                    target.SetIsSpread(true);
                }
            }
        }

        if (y != this.map.map[0].Count - 1)
        {
            target = this.map.map[(x)][(y + 1)];
            if (!target.GetIsModified())
            {
                this.ModifyValues(target, para, tile);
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
                    this.ModifyValues(target, para, tile);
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
                    this.ModifyValues(target, para, tile);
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
                    this.ModifyValues(target, para, tile);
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
                    this.ModifyValues(target, para, tile);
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
                    this.ModifyValues(target, para, tile);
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
                    this.ModifyValues(target, para, tile);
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
                    this.ModifyValues(target, para, tile);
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
                    this.ModifyValues(target, para, tile);
                    if (!target.GetIsSpread())
                    {
                        this.spreadTiles.Enqueue(target);
                        target.SetIsSpread(true);
                    }
                }
            }
        }
    }

    private void ModifyValues (TileObjectScript tile, int p, TileObjectScript source)
    {
        tile.SetIsModified(true);
        float temp;
        if(p == 0 || p == 1)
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
        if (p == 2 || p == 3)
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
        if (p == 4)
        {
            temp = source.GetTileData().altitude;
            if (temp > 10f)
            {
                tile.GetTileData().altitude = temp - 10 + Mathf.Round(UnityEngine.Random.value * 4 - 2);
            }
        }

        tile.GetTileData().foodSources = tile.GetTileData().humidity - (Mathf.Abs(tile.GetTileData().temperature - 50) * Mathf.Clamp((20 / (tile.GetTileData().altitude + 1)), 0.2f, 1f));
    }

    public void AddSettlements(int x)
    {
        int xPos;
        int yPos;
        TileObjectScript tile;
        SettlementObject so;
        CityValue cv;
        GameObject cO;
        for (int i = 0; i < x; i++)
        {
            xPos = (int)Mathf.Round(UnityEngine.Random.value * (this.map.map.Count - 1));
            yPos = (int)Mathf.Round(UnityEngine.Random.value * (this.map.map[0].Count - 1));
            tile = this.map.map[xPos][yPos];
            so = tile.GetComponentInChildren<SettlementObject>();
            if(so == null && tile.GetTileData().foodSources > 0f)
            {
                cO = Instantiate(this.settlementPrefab);
                cO.transform.position = new Vector3(tile.transform.position.x, cO.transform.position.y, tile.transform.position.z);
                cO.transform.parent = tile.transform;
                so = cO.GetComponent<SettlementObject>();
                cv = so.GetValues();
                cv.population = Mathf.Round(tile.GetTileData().foodSources * Mathf.Round(UnityEngine.Random.value * 100 + 50));
                so.AdjustSettlementSize();
                so.AdjustFocus();
            }
            else
            {
                i--;
            }
        }
    }
}
