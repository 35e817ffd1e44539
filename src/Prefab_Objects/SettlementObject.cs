/*
 * Drives one settlement, reading the CityValue on the same object and the EnviromentValue on its
 * parent tile. AdjustSettlementSize picks the sprite and size band from population. AdjustFocus
 * picks an economic focus from the tile's climate and must run before ChangeAwareness, because
 * only AdjustFocus assigns tileData. Once awareness passes 20, each ChangeAwareness call advances
 * vaccine progress through VaccineDevelopment. That raises start, half and complete flags, each
 * paired with a message-sent flag that outside code reads and writes through the getters and
 * setters.
 */
using UnityEngine;

public class SettlementObject : MonoBehaviour
{

    public Sprite village;
    public Sprite town;
    public Sprite city;
    public Sprite metropolis;

    /// <summary>
    /// Recomputed on every ChangeAwareness call from the current awareness.
    /// </summary>
    private bool developVaccine;

    /// <summary>
    /// The three progress flags only ever latch to true here; only the setters clear them.
    /// </summary>
    private bool vaccineDevelopeStart;
    private bool startMessageSent;
    private bool vaccineDevelopeHalf;
    private bool halfMessageSent;
    private bool vaccineDevelopeComplete;
    private bool endMessageSent;

    private CityValue settlementData;
    private SpriteRenderer settlementSprite;

    /// <summary>
    /// Cached from the parent tile in AdjustFocus and reused by ChangeAwareness.
    /// </summary>
    private EnviromentValue tileData;
    
    void Awake()
    {
        settlementData = GetComponent<CityValue>();
        settlementSprite = GetComponent<SpriteRenderer>();

    }

    /// <summary>
    /// Bands are below 1000 village, below 5000 town, below 7500 city, otherwise metropolis; for
    /// example, a population of 5000 gives a city.
    /// </summary>
    public void AdjustSettlementSize()
    {
        if (settlementData.population < 1000)
        {
            settlementSprite.sprite = village;
            settlementData.citySize = CityValue.size.village;
        }else if(settlementData.population < 5000)
        {
            settlementSprite.sprite = town;
            settlementData.citySize = CityValue.size.town;
        }else if (settlementData.population < 7500) {
            settlementSprite.sprite = city;
            settlementData.citySize = CityValue.size.city;
        }else
        {
            settlementSprite.sprite = metropolis;
            settlementData.citySize = CityValue.size.metropolis;
        }
    }

    public CityValue GetValues()
    {
        return settlementData;
    }

    /// <summary>
    /// Branches are tested in order, so the first match wins: a tile with 70 food sources is
    /// Argiculture even if its humidity is 20.
    /// </summary>
    public void AdjustFocus() {
        tileData = transform.parent.gameObject.GetComponent<EnviromentValue>();
        if(tileData.foodSources >= 65)
        {
            //Food Production Focus

            settlementData.cityFocus = CityValue.focus.Argiculture;
        }
        else if (tileData.humidity <= 35)
        {
            //Industrial Focus

            settlementData.cityFocus = CityValue.focus.Idustrial;
        } else if (tileData.altitude >= 65){
            //Altitude High = Tourism Focus

            settlementData.cityFocus = CityValue.focus.Tourism;
        }else if(tileData.temperature > 35 && tileData.temperature < 65 && tileData.humidity > 35 && tileData.humidity < 65 && tileData.altitude < 40)
        {
            //Water Foccused

            settlementData.cityFocus = CityValue.focus.Commercial;
        }
        else
        {
            //Nothing Different no focus
            settlementData.cityFocus = CityValue.focus.None;
        }
    }

    /// <summary>
    /// Awareness grows by a tenth of the tile's saturation per call and is capped at twice the
    /// saturation, with 100 as the upper limit. With saturation 30, awareness rises by 3 a call up
    /// to 60. With saturation 10, the cap is 20, which never passes the threshold below, so no
    /// vaccine is developed there.
    /// </summary>
    public void ChangeAwareness()
    {
        float maxAwareness = Mathf.Clamp(tileData.saturation * 2, 0, 100);

        settlementData.awareness += tileData.saturation * 0.1f;
        settlementData.awareness = Mathf.Clamp(settlementData.awareness, 0, maxAwareness);

        // At or below 20 this turns false again, which pauses progress without resetting it.
        if (settlementData.awareness > 20)
        {
            developVaccine = true;
        }
        else
        {
            developVaccine = false;
        }

        if (developVaccine)
        {

            VaccineDevelopment();

            // Start means any progress at all, and half means progress above 50.
            if(settlementData.vaccineDevelopmentProgress > 0)
            {
                vaccineDevelopeStart = true;
            }

            if(settlementData.vaccineDevelopmentProgress > 50)
            {
                vaccineDevelopeHalf = true;
            }
        }
    }

    /// <summary>
    /// Adds awareness × 0.02 × focus buff × size buff per call. For example, awareness 50 in a
    /// Commercial metropolis adds 50 × 0.02 × 1.1 × 1.2 = 1.32.
    /// </summary>
    public void VaccineDevelopment()
    {

        float focusBuff = 1;

        switch (settlementData.cityFocus)
        {
            case CityValue.focus.Argiculture:
                focusBuff = 1;
                break;

            case CityValue.focus.Commercial:
                focusBuff = 1.1f;
                break;

            case CityValue.focus.Idustrial:
                focusBuff = 0.8f;
                break;

            case CityValue.focus.Tourism:
                focusBuff = 1.1f;
                break;

            case CityValue.focus.None:
                focusBuff = 0.8f;
                break;
        }

        float settlementSizeBuff = 1;

        switch (settlementData.citySize)
        {
            case CityValue.size.village:
                settlementSizeBuff = 0.6f;
                break;

            case CityValue.size.town:
                settlementSizeBuff = 0.8f;
                break;

            case CityValue.size.city:
                settlementSizeBuff = 1f;
                break;

            case CityValue.size.metropolis:
                settlementSizeBuff = 1.2f;
                break;

        }

        settlementData.vaccineDevelopmentProgress += settlementData.awareness * 0.02f  * focusBuff * settlementSizeBuff;

        // Clamping means progress reaches exactly 100, so the >= check below can fire.
        settlementData.vaccineDevelopmentProgress = Mathf.Clamp(settlementData.vaccineDevelopmentProgress, 0, 100);

        if(settlementData.vaccineDevelopmentProgress >= 100)
        {
            vaccineDevelopeComplete = true;
        }

    }

    //Getters and Setters
    public bool GetVaccineDevelopeStart()
    {
        return vaccineDevelopeStart;
    }

    public void SetVaccineDevelopeStart(bool b)
    {
        vaccineDevelopeStart = b;
    }

    public bool GetStartMessageSent()
    {
        return startMessageSent;
    }

    /// <summary>
    /// The message-sent flags let a notice for each stage be shown once; they are kept separate
    /// from the stage flags they pair with.
    /// </summary>
    public void SetStartMessageSent(bool b)
    {
        startMessageSent = b;
    }

    public bool GetVaccineDevelopeHalf()
    {
        return vaccineDevelopeHalf;
    }

    public void SetVaccineDevelopeHalf(bool b)
    {
        vaccineDevelopeHalf = b;
    }

    public bool GetHalfMessageSent()
    {
        return halfMessageSent;
    }

    public void SetHalfMessageSent(bool b)
    {
        halfMessageSent = b;
    }

    public bool GetVaccineDevelopeComplete()
    {
        return vaccineDevelopeComplete;
    }

    public void SetVaccineDevelopeComplete(bool b)
    {
        vaccineDevelopeComplete = b;
    }

    public bool GetEndMessageSent()
    {
        return endMessageSent;
    }

    public void SetEndMessageSent(bool b)
    {
        endMessageSent = b;
    }
}
