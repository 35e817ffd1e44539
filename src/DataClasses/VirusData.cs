/*
 * Stores a virus's temperature, humidity, altitude and health, which starts at five.
 */
using UnityEngine;

public class VirusValue : MonoBehaviour
{
    public float temperature;
    public float humidity;
    public float altitude;

    [Space(15)]
    public int health = 5;
}
