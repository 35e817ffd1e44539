/*
 * Runs one map tile. It colours the tile's mesh from temperature and humidity and shows a hills or
 * mountains sprite from altitude. It also keeps the tile's neighbour list and the viruses
 * currently on it. The per-pass flags isSpread, isModified and isVirusCreated are cleared together
 * by MapValuesStorage.ClearIsSpread. The CreateNewVirusInstance methods use the virus count, the
 * saturation and the virus-created flags to roll whether a new virus appears on this tile or on a
 * neighbour.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileObjectScript : MonoBehaviour
{
    public Sprite hills;
    public Sprite mountains;


    private EnviromentValue tileData;
    private MeshRenderer tileColor;
    private SpriteRenderer sprite;
    /// <summary>
    /// Kept in sync with scene parenting: RemoveVirus also detaches the virus's transform.
    /// </summary>
    private List<VirusObjectScript> occupyingViruses;
    private List<TileObjectScript> NeighboringTiles;
    private bool isSpread;
    private bool isModified;
    private bool isVirusCreated;
    private bool isSixtyPercentSaturated;
    private bool isSaturationPaused;

    void Awake()
    {
        tileData = GetComponent<EnviromentValue>();
        tileColor = GetComponent<MeshRenderer>();
        // The first child must carry the SpriteRenderer used for the terrain overlay.
        sprite = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        occupyingViruses = new List<VirusObjectScript>();
        NeighboringTiles = new List<TileObjectScript>();
    }

    public bool GetIsSpread()
    {
        return isSpread;
    }

    public void SetIsSpread(bool b)
    {
        isSpread = b;
    }

    public bool GetIsModified()
    {
        return isModified;
    }

    public void SetIsModified(bool b)
    {
        isModified = b;
    }

    public bool GetIsVirusCreated()
    {
        return isVirusCreated;
    }

    public void SetIsVirusCreated(bool b)
    {
        isVirusCreated = b;
    }

    public bool GetIsSixtyPercentSaturated()
    {
        return isSixtyPercentSaturated;
    }

    public void SetIsSixtyPercentSaturated(bool b)
    {
        isSixtyPercentSaturated = b;
    }

    public bool GetIsSaturationPaused()
    {
        return isSaturationPaused;
    }

    public void SetIsSaturationPaused(bool b)
    {
        isSaturationPaused = b;
    }

    /// <summary>
    /// Channels are computed on a 0–255 scale and divided by 255 for Color. For example,
    /// temperature 30 and humidity 60 give R 25.5, G 216.8 and B 25.5. Temperature 70 and humidity
    /// 20 give R 210, G 255 and B 25.5.
    /// </summary>
    public void AdjustColor()
    {
        float R = 0;
        float G = 0;
        float B = 0;

        // Zero humidity forces full red whatever the temperature.
        if(tileData.humidity == 0) {
            R = 255;
        }
        else if(tileData.humidity == 50 && tileData.temperature == 50)
        {
            // Exactly 50/50 forces R to 0, where the fallback formula below would give 142.5.
            R = 0;
        }
        else if(tileData.temperature < tileData.humidity || tileData.humidity > 50)
        {
            // Used when the tile is wetter than it is warm, or more humid than 50.
            R = 255 - (tileData.temperature + tileData.humidity) * 2.55f;

            if (R < 0)
            {
                R = 0;
            }
        }
        else
        {
            // Depends on humidity alone, so hot dry tiles keep most of their red.
            R = 255 - tileData.humidity * 2.25f;

            if(R < 0)
            {
                R = 0;
            }
        }

        // Green falls by 3.82 per humidity point above 50; at 100 humidity that is 255 − 191 = 64.
        if (tileData.humidity > 50)
        { 
            G = 255 - ((tileData.humidity - 50) * 3.82f);
        }
        else
        {
            G = 255;
        }


        // Blue falls as the combined temperature and humidity rises, reaching 0 once their sum is
        // 100 or more.
        B = (float)(255 - (tileData.temperature + tileData.humidity) * 2.55);

        if(B < 0)
        {
            B = 0;
        }

        tileColor.material.color = new Color(R/255, G/255, B/255);
    }

    public void AdjustAltitude()
    {

        // Below 31 no overlay is shown, 31–60 shows hills, and 61 or more shows mountains.
        if(tileData.altitude < 31)
        {
            sprite.sprite = null;
        }
        else if(tileData.altitude < 61)
        {
            sprite.sprite = hills;
        }
        else
        {
            sprite.sprite = mountains;
        }

    }

    public EnviromentValue GetTileData()
    {
        return tileData;
    }

    //List Management
    public void AddNeighbor(TileObjectScript neighbor)
    {
        NeighboringTiles.Add(neighbor);
    }

    public void RemoveNeighbor(TileObjectScript neighbor)
    {
        NeighboringTiles.Remove(neighbor);
    }

    public TileObjectScript GetNeighbor(int i)
    {
        return NeighboringTiles[i];
    }

    public int GetNumberOfNeighbors()
    {
        return NeighboringTiles.Count;
    }

    public List<TileObjectScript> GetNeighborList()
    {
        return NeighboringTiles;
    }

    public void AddVirus(VirusObjectScript v)
    {
        occupyingViruses.Add(v);
    }

    public void RemoveVirus(VirusObjectScript v)
    {
        occupyingViruses.Remove(v);
        // Unparents the virus so it no longer sits under this tile in the hierarchy.
        v.transform.parent = null;
    }

    public int GetNumberOfViruses()
    {
        return occupyingViruses.Count;
    }

    public VirusObjectScript GetVirus(int i)
    {
        return occupyingViruses[i];
    }

    public List<VirusObjectScript> GetVirusList()
    {
        return occupyingViruses;
    }

    /// <summary>
    /// The total per virus is the sum of absolute temperature, humidity and altitude differences
    /// from the tile, and the result is the mean over all viruses. For example, a virus at 40/50/20
    /// on a 30/50/40 tile has a gap of 30. An empty tile returns 0 instead of dividing by zero.
    /// </summary>
    public float GetAverageGap()
    {
        float totalGap = 0;

        foreach(VirusObjectScript next in occupyingViruses)
        {
            VirusValue data = next.GetComponent<VirusValue>();

            totalGap += Mathf.Abs(data.temperature - tileData.temperature);
            totalGap += Mathf.Abs(data.humidity - tileData.humidity);
            totalGap += Mathf.Abs(data.altitude - tileData.altitude);

        }
        if(occupyingViruses.Count > 0)
        {
            return totalGap / (occupyingViruses.Count);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Only rolls when no virus has been created here this pass and the tile holds 2–9 viruses. The
    /// chance in percent is saturation ÷ count × 2.5, so saturation 60 with 3 viruses gives 50%.
    /// </summary>
    public bool CreateNewVirusInstanceSelf()
    {
        if (!GetIsVirusCreated()) {
            if (GetNumberOfViruses() > 1 && GetNumberOfViruses() < 10) {
                float probability = tileData.saturation / GetNumberOfViruses() * 2.5f;



                // Random.value lies in 0–1, so scaling it by 100 compares it against a percentage.
                if (Random.value * 100 < probability)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Rolls a saturation × 0.2 percent chance, for example 10% at saturation 50, of seeding the
    /// neighbour. The neighbour must not have had a virus created this pass and must hold fewer
    /// than 10.
    /// </summary>
    public bool CreateNewVirusInstanceNeighbor(TileObjectScript neighbor)
    {

        if (!GetIsVirusCreated()) {
            // If this tile has not spawned yet this pass, it needs at least 2 viruses to seed a
            // neighbour.
            if (!neighbor.GetIsVirusCreated() && GetNumberOfViruses() > 1 && neighbor.GetNumberOfViruses() < 10) {
                float probability = GetTileData().saturation * 0.2f;


                if (Random.value * 100 < probability)
                {
                    return true;
                }
            }
        }
        else {
            // Once this tile has already spawned, it needs at least 3 viruses.
            if (!neighbor.GetIsVirusCreated() && GetNumberOfViruses() > 2 && neighbor.GetNumberOfViruses() < 10) {
                float probability = GetTileData().saturation * 0.2f;


                if (Random.value * 100 < probability)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
