/*
 * Wraps a vaccine's VaccineValue, measuring how far its climate profile is from a virus and
 * destroying the object when its health runs out.
 */
using UnityEngine;

public class VaccineObjectScript : MonoBehaviour
{
    private VaccineValue data;

    // Start is called before the first frame update
    void Start()
    {
        // The data is assigned in Start, so GetGap and DecreaseHealth only work after Start has
        // run.
        data = GetComponent<VaccineValue>();
    }

    /// <summary>
    /// The gap is the sum of absolute temperature, humidity and altitude differences. For example,
    /// 20/50/30 against 25/40/30 gives 15.
    /// </summary>
    public float GetGap(VirusValue v)
    {
        float totalGap = 0;

        totalGap += Mathf.Abs(data.temperature - v.temperature);
        totalGap += Mathf.Abs(data.humidity - v.humidity);
        totalGap += Mathf.Abs(data.altitude - v.altitude);

        return totalGap;
    }

    /// <summary>
    /// Same sum as the overload above, taking the VirusValue from the virus object.
    /// </summary>
    public float GetGap(VirusObjectScript v)
    {
        VirusValue value = v.GetData();
        float totalGap = 0;

        totalGap += Mathf.Abs(data.temperature - value.temperature);
        totalGap += Mathf.Abs(data.humidity - value.humidity);
        totalGap += Mathf.Abs(data.altitude - value.altitude);

        return totalGap;
    }

    public void DecreaseHealth(int amount)
    {
        data.health -= amount;

        // Health of 0 or below destroys the vaccine's object.
        if(data.health < 1)
        {
            
            Destroy(gameObject);
        }
    }
}
