/*
 * Wraps a virus's VirusValue and handles its removal in two steps. TriggerKillSelf takes it out of
 * its parent tile's virus list and unparents it straight away. The next Update then destroys the
 * object.
 */
using UnityEngine;

public class VirusObjectScript : MonoBehaviour
{
    private VirusValue data;
    private bool killSelf;

    void Update()
    {
       // Destruction is deferred to Update, so the removal triggered elsewhere only takes effect
       // on the next frame.
       if(killSelf == true)
        {
            Debug.Log("Destroy");
            Destroy(gameObject);
        }
    }

    void Awake()
    {
        data = GetComponent<VirusValue>();
    }

    public VirusValue GetData()
    {
        return data;
    }

    public void DecreaseHealth(int amount)
    {
        data.health -= amount;
    }

    public float GetGap()
    {
        // Reads the parent tile, so this only works while the virus is still parented to a tile.
        TileObjectScript tile = transform.parent.gameObject.GetComponent<TileObjectScript>();

        float totalGap = 0;

        totalGap += Mathf.Abs(data.temperature - tile.GetTileData().temperature);
        totalGap += Mathf.Abs(data.humidity - tile.GetTileData().humidity);
        totalGap += Mathf.Abs(data.altitude - tile.GetTileData().altitude);

        return totalGap;

    }

    public void TriggerKillSelf()
    {
        // The guard ensures the tile removal and unparenting run only once, even if this is
        // triggered repeatedly before Update destroys the object.
        if (killSelf == false)
        {
            Debug.Log("Virus Destroyed");
            killSelf = true;
            // Must run before the unparenting inside RemoveVirus, because GetComponentInParent
            // needs the tile still above this object.
            GetComponentInParent<TileObjectScript>().RemoveVirus(this);
        }
    }

    public bool GetKillSelf()
    {
        return killSelf;
    }
}
