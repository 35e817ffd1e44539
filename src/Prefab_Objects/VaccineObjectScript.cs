using UnityEngine;

public class VaccineObjectScript : MonoBehaviour
{
    private VaccineValue data;

    // Start is called before the first frame update
    void Start()
    {
        data = GetComponent<VaccineValue>();
    }

    public float GetGap(VirusValue v)
    {
        float totalGap = 0;
        float subGap = 0;

        subGap = Mathf.Abs(data.temperature - v.temperature);
        totalGap += subGap;

        subGap = Mathf.Abs(data.humidity - v.humidity);
        totalGap += subGap;

        subGap = Mathf.Abs(data.altitude - v.altitude);
        totalGap += subGap;

        return totalGap;
    }

    public float GetGap(VirusObjectScript v)
    {
        VirusValue value = v.GetData();
        float totalGap = 0;
        float subGap = 0;

        subGap = Mathf.Abs(data.temperature - value.temperature);
        totalGap += subGap;

        subGap = Mathf.Abs(data.humidity - value.humidity);
        totalGap += subGap;

        subGap = Mathf.Abs(data.altitude - value.altitude);
        totalGap += subGap;

        return totalGap;
    }

    public void DecreaseHealth(int x)
    {
        data.health -= x;

        if(data.health < 1)
        {
            
            Destroy(gameObject);
        }
    }
}
