/*
 * Holds one settlement's data: population, size band, awareness, vaccine progress and economic
 * focus. SettlementObject reads and writes these values.
 */
using UnityEngine;

public class CityValue : MonoBehaviour
{
    public float population;
    /// <summary>
    /// SettlementObject.AdjustSettlementSize writes this from population.
    /// </summary>
    public size citySize;
    public float awareness;
    public float vaccineDevelopmentProgress;
    public focus cityFocus;

    public enum size
    {
        village,
        town,
        city,
        metropolis
    }

    public enum focus
    {
        None,
        Argiculture,
        Idustrial,
        Tourism,
        Commercial
    }
}
