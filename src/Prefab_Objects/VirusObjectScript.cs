using UnityEngine;

public class VirusObjectScript : MonoBehaviour
{
    private VirusValue data;
    private bool killSelf;

    void Update()
    {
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

    public void DecreaseHealth(int x)
    {
        data.health -= x;
    }

    public float GetGap()
    {
        TileObjectScript tile = transform.parent.gameObject.GetComponent<TileObjectScript>();

        float totalGap = 0;
        float subGap = 0;

        subGap = Mathf.Abs(data.temperature - tile.GetTileData().temperature);
        totalGap += subGap;

        subGap = Mathf.Abs(data.humidity - tile.GetTileData().humidity);
        totalGap += subGap;

        subGap = Mathf.Abs(data.altitude - tile.GetTileData().altitude);
        totalGap += subGap;

        return totalGap;

    }

    public void TriggerKillSelf()
    {
        if (killSelf == false)
        {
            Debug.Log("Virus Destroyed");
            killSelf = true;
            GetComponentInParent<TileObjectScript>().RemoveVirus(this);
        }
    }

    public bool GetKillSelf()
    {
        return killSelf;
    }
}
