using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives each turn's steps: virus spawning, saturation, spread, killing, vaccines, settlements,
/// and win or loss checks.
/// </summary>
public class GameController : MonoBehaviour
{
    public GameObject virus; //Will be a virus prefab
    public GameObject vaccineObject;
    public GameObject feedbackPanel;

    public GameObject turnText;

    //This script will control the difficulty as well.
    public enum GameMode
    {
        MadScientist,
        Researcher
    }

    public GameMode gameMode;

    //Reference to the controllers
    private PlayerController player;
    private MapGenerator mapGenerator;
    private MapValuesStorage map;

    private float panelExtraHeight;

    //Parameters to control how much stuff would be generated.
    [Header("MapGenerating parameters")]
    public int gridSizeX = 6;
    public int gridSizeY = 6;
    public int numberOfNodes = 3;
    public int numberOfSettlements = 5;

    [Header("Virus parameters")]
    public int numberOfViruses = 4;

    Queue deadViruses = new Queue();

    /// <summary>
    /// Turns start at 1. Both modes lose once turn reaches 500.
    /// </summary>
    private int turn = 1;

    //Initiate all the controllers
    private void Awake()
    {
        mapGenerator = GetComponent<MapGenerator>();
        map = mapGenerator.GetMap();
        player = GetComponent<PlayerController>();
    }

    //Decide on the game modes and prepare the game
    void Start()
    {
        switch (gameMode)
        {
            case GameMode.MadScientist:
                //Get the map and display it
                CreateMap();

                //Set player on an infected tile
                player.InfectTileTrigger();

                break;
            case GameMode.Researcher:
                //Get the map and display it
                CreateMap();

                //Randomly infect a tile and turn off its saturation pause
                InfectRandomTile();

                //Run 10 turns
                player.PassTime(10);
                break;
        }

    }

    public void CreateMap()
    {
        //Create map
        mapGenerator.CreateMap(gridSizeX, gridSizeY);

        //Add features
        mapGenerator.AddNodes(numberOfNodes);
        mapGenerator.AddSettlements(numberOfSettlements);


    }

    public void InfectRandomTile()
    {
        MapValuesStorage map1 = mapGenerator.GetMap();

        int mapXSize = map1.map.Count;
        int mapYSize = map1.map[0].Count;

        //Get tile
        TileObjectScript tile = map1.map[(int)(Random.value * (mapXSize - 1))][(int)(Random.value * (mapYSize - 1))];

        //Infect tile
        for (int i = 0; i < numberOfViruses; i++)
        {
            //Create the instance
            GameObject newVirus = Instantiate(virus);

            //Set position
            newVirus.transform.position = tile.transform.position;

            //CHANGE THE PARENT
            newVirus.transform.parent = tile.transform;

            //Set data
            SetVirusParameter(tile, newVirus.GetComponent<VirusObjectScript>());

            //Add the virus to the tile list
            tile.AddVirus(newVirus.GetComponent<VirusObjectScript>());
        }
        // Unlike SaturateTile, this replaces the saturation rather than adding to it.
        tile.GetTileData().saturation = 40;
    }

    //This function would set the values of a virus instance based on the values of the tile
    public void SetVirusParameter(TileObjectScript tile, VirusObjectScript virus)
    {
        EnviromentValue tileData = tile.GetComponent<EnviromentValue>();
        VirusValue virusData = virus.GetData();

        float positiveNegative;
        positiveNegative = Random.value;
        // The fraction (p - 0.5) / |p - 0.5| is +1 or -1 and picks the direction. The magnitude is
        // 5..10. Example: tile 20, magnitude draw 0.6 and sign draw 0.2 give 20 - 8 = 12.
        virusData.temperature = tileData.temperature + Mathf.Round((Random.value * 5 + 5) * (positiveNegative - 0.5f) / (Mathf.Abs(positiveNegative - 0.5f)));

        positiveNegative = Random.value;
        virusData.humidity = tileData.humidity + Mathf.Round((Random.value * 5 + 5) * (positiveNegative - 0.5f) / (Mathf.Abs(positiveNegative - 0.5f)));

        positiveNegative = Random.value;
        virusData.altitude = tileData.altitude + Mathf.Round((Random.value * 5 + 5) * (positiveNegative - 0.5f) / (Mathf.Abs(positiveNegative - 0.5f)));

        // This logs the signed sum of tile values minus virus values, not the absolute gap.
        Debug.Log(tile.GetTileData().temperature + tile.GetTileData().humidity + tile.GetTileData().altitude - (virus.GetData().temperature + virus.GetData().humidity + virus.GetData().altitude));

    }

    public void InfectTile(TileObjectScript tile, int viruscount, float saturation)
    {
        //Infect tile
        for (int i = 0; i < viruscount; i++)
        {
            //Create the instance
            GameObject newVirus = Instantiate(virus);

            //Set position
            newVirus.transform.position = tile.transform.position;

            //CHANGE THE PARENT
            newVirus.transform.parent = tile.transform;

            //Set data
            SetVirusParameter(tile, newVirus.GetComponent<VirusObjectScript>());

            //Add the virus to the tile list
            tile.AddVirus(newVirus.GetComponent<VirusObjectScript>());
        }
        // This replaces the saturation; it does not add to it.
        tile.GetTileData().saturation = saturation;
    }

    //Increases the saturation level of a tile
    public void SaturateTile(TileObjectScript tile, float saturation)
    {

        tile.GetTileData().saturation += saturation;

        // Saturation stays within 0..100, so a negative amount lowers it but never below 0.
        tile.GetTileData().saturation = Mathf.Clamp(tile.GetTileData().saturation, 0, 100);
    }

    //This is the function that determine how the map spread the virus
    public void SetSaturation()
    {
        foreach (List<TileObjectScript> row in mapGenerator.GetMap().map)
        {
            foreach (TileObjectScript tile in row)
            {
                EnviromentValue tileData = tile.GetTileData();
                float rate = 0;

                //If the tile is getting infected
                if (tile.GetNumberOfViruses() > 0 && !tile.GetIsSaturationPaused())
                {
                    // A smaller average gap gives faster growth. A gap of 12 gives 5.94 per turn.
                    // Gaps of about 29.7 or more fall to the 0.1 floor, and the 33 cap is reached
                    // only at a negative gap.
                    rate = Mathf.Clamp((30 - tile.GetAverageGap()) * 0.33f, 0.1f, 33);
                }

                //Saturate it at the rates decided (10% per turn per virus) 
                tileData.saturation = Mathf.Clamp(tileData.saturation + rate, 0, tile.GetNumberOfViruses() * 10);

                //Ignore saturation formula at 60%
                if (!tile.GetIsSixtyPercentSaturated() && tileData.saturation > 60)
                {
                    SaturatedTile(tile);

                    tile.SetIsSixtyPercentSaturated(true);
                }

            }
        }
    }

    //This function would create a new virus instance from given parent tile.
    public void CreateNewVirusInstance()
    {
        foreach (List<TileObjectScript> row in mapGenerator.GetMap().map)
        {
            foreach (TileObjectScript tile in row)
            {
                //Check the tile itself
                if (tile.CreateNewVirusInstanceSelf() && !tile.GetIsVirusCreated())
                {
                    Debug.Log("new virus in " + tile.GetTileData().GetX() + ", " + tile.GetTileData().GetY());

                    //Set it to true
                    tile.SetIsVirusCreated(true);

                    //Create the instance
                    GameObject newVirus = Instantiate(virus);

                    //Set position
                    newVirus.transform.position = tile.transform.position;

                    //CHANGE THE PARENT
                    newVirus.transform.parent = tile.transform;

                    //Add the virus to the tile list
                    tile.AddVirus(newVirus.GetComponent<VirusObjectScript>());

                    //InheritValues
                    InheritValues(tile, newVirus.GetComponent<VirusObjectScript>());
                }

                //Check the tile's neigbors
                for (int i = 0; i < tile.GetNumberOfNeighbors(); i++)
                {
                    //Check
                    if (tile.CreateNewVirusInstanceNeighbor(tile.GetNeighbor(i)) && !tile.GetNeighbor(i).GetIsVirusCreated())
                    {
                        // This must run before AddVirus below, so the infection notice appears
                        // only when the neighbour had no viruses.
                        if(tile.GetNeighbor(i).GetNumberOfViruses() < 1)
                        {
                            TileInfected(tile.GetNeighbor(i));
                        }

                        Debug.Log("new virus in " + tile.GetNeighbor(i).GetTileData().GetX() + ", " + tile.GetNeighbor(i).GetTileData().GetY());

                        //Set it to true
                        tile.GetNeighbor(i).SetIsVirusCreated(true);

                        //Create the instance
                        GameObject newVirus = Instantiate(virus);

                        //Set position
                        newVirus.transform.position = tile.GetNeighbor(i).transform.position;

                        //CHANGE THE PARENT
                        newVirus.transform.parent = tile.GetNeighbor(i).transform;

                        //Add the virus to the tile list
                        tile.GetNeighbor(i).AddVirus(newVirus.GetComponent<VirusObjectScript>());

                        //InheritValues
                        InheritValues(tile, newVirus.GetComponent<VirusObjectScript>());
                    }

                }
            }
        }

        //Reset mapflags
        ClearMapflags();

    }

    /// <summary>
    /// Sets a new virus's values by mixing the bits of the two viruses on the tile that best match
    /// it. It then nudges the result toward the tile.
    /// </summary>
    public void InheritValues(TileObjectScript tile, VirusObjectScript v)
    {
        float gap = 1000;
        float gap2 = 1000;
        float gap3 = 1000;

        VirusObjectScript virus1 = null;
        VirusObjectScript virus2 = null;
        VirusObjectScript virus3 = null;

        // Both parents are needed below. The tile must hold at least two viruses so that virus2
        // and virus3 get set.
        if (tile.GetNumberOfViruses() < 2)
        {
            Debug.LogError("Not enough viruses to run Algorthim");
        }

        //Run the Algorthim
        for (int i = 0; i < tile.GetNumberOfViruses(); i++)
        {
            //Current virus in interest
            virus1 = tile.GetVirus(i);

            //Reset gap
            gap = 0;

            //Run all the equations
            gap += Mathf.Abs(virus1.GetData().temperature - tile.GetTileData().temperature);
            gap += Mathf.Abs(virus1.GetData().humidity - tile.GetTileData().humidity);
            gap += Mathf.Abs(virus1.GetData().altitude - tile.GetTileData().altitude);


            //Equations run
            //Get the top 2 most suitable viruses and mutate them
            if (gap < gap3)
            {
                if (gap < gap2)
                {
                    gap3 = gap2;
                    virus3 = virus2;
                    gap2 = gap;
                    virus2 = virus1;
                }
                else
                {
                    gap3 = gap;
                    virus3 = virus1;
                }
            }
        }

        //MUTATION CODE

        //Split bits into halves to be stacked. 111111 -> 111000 & 000111
        //Shifted size increased based on smaller size because longer bits cannot fit in it
        //Temperature
        float upperBits = ((int)(Mathf.Round((virus2.GetData().temperature) * 2.25f))) & 0xE0;
        float lowerBits = ((int)(Mathf.Round((virus3.GetData().temperature) * 2.25f))) & 0x1C;

        // This rounds to 0..3, which fills exactly bits 0 and 1, so it cannot carry into the
        // parents' bits. Continuing the example, 64 + 28 + 2 = 94, and 94 / 2.25 rounds to 42.
        float randomLowBits = Mathf.Round(Random.value * 3);

        // Only bits 0 to 7 survive the masks, so the sum is at most 255 and the child value lands
        // in 0..113 (255 / 2.25).
        v.GetData().temperature = Mathf.Round(((upperBits + lowerBits + randomLowBits))/ 2.25f);

        //Humidity
        upperBits = ((int)Mathf.Round((virus2.GetData().humidity) * 2.25f)) & 0xE0;
        lowerBits = ((int)Mathf.Round((virus3.GetData().humidity) * 2.25f)) & 0x1C;

        randomLowBits = Mathf.Round(Random.value * 3);

        v.GetData().humidity = Mathf.Round(((upperBits + lowerBits + randomLowBits)/2.25f));

        //Altitude
        upperBits = ((int)Mathf.Round((virus2.GetData().altitude) * 2.25f)) & 0xE0;
        lowerBits = ((int)Mathf.Round((virus3.GetData().altitude) * 2.25f)) & 0x1C;

        randomLowBits = Mathf.Round(Random.value * 3);

        v.GetData().altitude = Mathf.Round(((upperBits + lowerBits + randomLowBits) / 2.25f));


        MutateValues(tile.GetComponent<EnviromentValue>(), v.GetComponent<VirusValue>());
    }


    //This function determines how the mutation would work
    public void MutateValues(EnviromentValue tileData, VirusValue virusData)
    {

        //Move each value towards the tile's (high to high, low to low)
        if(Mathf.Abs(tileData.temperature - virusData.temperature) > 5)
        {
            // This moves the value by a random share, up to half, of the gap to the tile's value.
            // Example: tile 30, virus 10, draw 0.6 gives a step of 6, so 16. Gaps of 5 or less are
            // left alone.
            virusData.temperature += Mathf.Round((tileData.temperature - virusData.temperature) * (Random.value * 0.5f));
        }

        if (Mathf.Abs(tileData.humidity - virusData.humidity) > 5)
        {
            virusData.humidity += Mathf.Round((tileData.humidity - virusData.humidity) * (Random.value * 0.5f));
        }

        if (Mathf.Abs(tileData.altitude - virusData.altitude) > 5)
        {
            virusData.altitude += Mathf.Round((tileData.altitude - virusData.altitude) * (Random.value * 0.5f));
        }


    }

    //Decrease the health of the least suitable virus in a tile.
    public void KillVirus()
    {
        //First get virus objects
        GameObject[] virusObjects = GameObject.FindGameObjectsWithTag("Virus");

        //Free kill the viruses not yet settled. 
        foreach (GameObject virus in virusObjects)
        {

            VirusObjectScript virusScript = virus.GetComponent<VirusObjectScript>();

            //Ignore the dude decreasing health if he is not done settling.
            //Or is about to die
            if (!virusScript.GetKillSelf() && virusScript.GetGap() > 30)
            {
                virusScript.DecreaseHealth(1);
            }

        }

        foreach (List<TileObjectScript> row in mapGenerator.GetMap().map)
        {
            foreach (TileObjectScript tile in row)
            {
                //Kill viruses if there are more than 9 in a tile
                if (tile.GetNumberOfViruses() > 9)
                {
                    //Set variables
                    float gap = 0;
                    // The gaps start at 0, so only viruses with a gap above 0 can be picked. v2
                    // and v3 end up as the two largest gaps.
                    float gap2 = 0;
                    float gap3 = 0;

                    VirusObjectScript v2 = null;
                    VirusObjectScript v3 = null;


                    //Get the virus list
                    foreach (VirusObjectScript virus in tile.GetVirusList())
                    {
                        gap = virus.GetGap();

                        //Equations run

                        if (gap > gap3)
                        {
                            if (gap > gap2)
                            {
                                gap3 = gap2;
                                v3 = v2;
                                gap2 = gap;
                                v2 = virus;
                            }
                            else
                            {
                                gap3 = gap;
                                v3 = virus;
                            }
                        }
                    }
                    //Kill 2 viruses
                    v2.DecreaseHealth(1);
                    v3.DecreaseHealth(1);
                }
            }
        }
    }

    //Destroy the virus instance if their health reaches 0
    public void DestroyVirus()
    {
        //Get the virus objects
        GameObject[] virusObjects = GameObject.FindGameObjectsWithTag("Virus");

        //Enqueue virus to be killed
        foreach (GameObject virus in virusObjects)
        {
            //Check if there's 0 health
            if (virus.GetComponent<VirusValue>().health < 1)
            {
                Debug.Log("Queued");
                deadViruses.Enqueue(virus);
            }
        }

        //Dequeue then kill virus
        while(deadViruses.Count > 0)
        {
            Debug.Log("Dequeued");
            GameObject virus = (GameObject)deadViruses.Dequeue();
            virus.GetComponent<VirusObjectScript>().TriggerKillSelf();
        }
    }

    //Checks the victory conditions
    public void CheckVictoryDefeatConditions()
    {
        bool allTilesInfected = true;
        // This assumes every row is as long as row 0.
        float totalTile = map.map.Count * map.map[0].Count;
        float totalInfectedTiles = totalTile;

        float totalSaturation = 0;

        foreach (List<TileObjectScript> row in map.map)
        {
            foreach (TileObjectScript tile in row)
            {
                // A tile counts as infected when it or a child has a VirusObjectScript, not by its
                // saturation.
                if (tile.gameObject.GetComponentInChildren<VirusObjectScript>() == null)
                {
                    allTilesInfected = false;
                    totalInfectedTiles -= 1;
                }
                else
                {
                    totalSaturation += tile.GetTileData().saturation;
                }

            }
        }

        // This divides by all tiles, so uninfected tiles count as 0. That has no effect on the
        // MadScientist win, which needs every tile infected anyway.
        float avgSaturation = totalSaturation / totalTile;

        switch (gameMode)
        {
            case GameMode.MadScientist:
                //Victory Condition:
                //If all tiles are infected and their average saturation is above 60%
                if (allTilesInfected && avgSaturation > 60)
                {
                    Victory();
                    Debug.Log("Victory!!");
                }

                //Defeat Condition:
                //If turns run out or no tiles are infected
                else if (turn >= 500 || totalInfectedTiles <= 0)
                {
                    Defeat();
                    Debug.Log("Defeat!");
                }
                break;
            case GameMode.Researcher:
                //Victory Condition:
                //If 3 or fewer tiles are infected
                if (totalInfectedTiles <= 3)
                {
                    Victory();
                    Debug.Log("Victory!!");
                }

                //Defeat Condition:
                //If turns runs out -- Or 60% and up tiles are infected
                else if (turn >= 500 || totalInfectedTiles / totalTile >= 0.6f)
                {
                    Defeat();
                    Debug.Log("Defeat!");
                }
                break;
        }

    }

    //Check and update the settlements
    public void CheckSettlements()
    {
        GameObject[] settlements = GameObject.FindGameObjectsWithTag("Settlement");

        //Check all the settlements
        foreach (GameObject element in settlements)
        {
            SettlementObject settlement = element.GetComponent<SettlementObject>();

            //Change awareness levels of settlement
            element.GetComponent<SettlementObject>().ChangeAwareness();

            //Indicate their progress in developing vaccines
            if (settlement.GetVaccineDevelopeStart() && !settlement.GetStartMessageSent())
            {
                settlement.SetStartMessageSent(true);
                // The settlement must be parented to a tile object.
                VaccineDevelopmentStart(element.transform.parent.gameObject.GetComponent<TileObjectScript>());
            }
            else if (settlement.GetVaccineDevelopeHalf() && !settlement.GetHalfMessageSent())
            {
                settlement.SetHalfMessageSent(true);
                VaccineDevelopmentHalf(element.transform.parent.gameObject.GetComponent<TileObjectScript>());
            }
            else if (settlement.GetVaccineDevelopeComplete() && !settlement.GetEndMessageSent())
            {
                settlement.SetStartMessageSent(false);
                settlement.SetHalfMessageSent(false);
                settlement.SetVaccineDevelopeHalf(false);
                settlement.SetVaccineDevelopeComplete(false);
                VaccineDevelopmentComplete(element.transform.parent.gameObject.GetComponent<TileObjectScript>());
            }
        }
    }

    public void IncreaseAwareness(SettlementObject settlement, float awarenessRate)
    {

        settlement.GetValues().awareness += awarenessRate;

        // Awareness stays within 0..100.
        settlement.GetValues().awareness = Mathf.Clamp(settlement.GetValues().awareness, 0, 100);
    }

    //Clear the flags after virus spread
    public void ClearMapflags()
    {
        map = mapGenerator.GetMap();

        // This must run after the spread loops, so that flags set during the pass do not carry
        // into the next one.
        map.ClearIsSpread();

    }

    public void PassTurn()
    {
        turn++;

        turnText.GetComponent<Text>().text = turn.ToString();
    }

    public void DecreasePanelHeight()
    {
        panelExtraHeight -= 0.2f;
    }

    public void CreateVaccine()
    {
        GameObject[] settlements = GameObject.FindGameObjectsWithTag("Settlement");

        foreach (GameObject element in settlements)
        {
            SettlementObject settlement = element.GetComponent<SettlementObject>();

            // Progress is reset to 0 on use, so each full bar makes exactly one vaccine.
            if (settlement.GetValues().vaccineDevelopmentProgress >= 100)
            {
                //Reset development progress
                settlement.GetValues().vaccineDevelopmentProgress = 0;

                //Create the vaccine
                Debug.Log("Vaccine Created!");

                //Create vaccine instance
                GameObject vaccine = Instantiate(vaccineObject);

                //Get the vaccine object's data
                VaccineValue vaccineData = vaccine.GetComponent<VaccineValue>();

                //Variables used 
                float temperature = 0;
                float humidity = 0;
                float altitude = 0;

                //getting the viruses' values in the tile and making the vaccine adapt them
                foreach (VirusObjectScript virus in element.transform.parent.gameObject.GetComponent<TileObjectScript>().GetVirusList())
                {
                    //Get the values
                    temperature += virus.GetData().temperature;
                    humidity += virus.GetData().humidity;
                    altitude += virus.GetData().altitude;
                }

                //Setting the vaccine data by getting average of all viruses in a tile
                vaccineData.temperature = temperature / element.transform.parent.gameObject.GetComponent<TileObjectScript>().GetNumberOfViruses();
                vaccineData.humidity = humidity / element.transform.parent.gameObject.GetComponent<TileObjectScript>().GetNumberOfViruses();
                vaccineData.altitude = altitude / element.transform.parent.gameObject.GetComponent<TileObjectScript>().GetNumberOfViruses();
                // Each CallVaccines pass costs 1 health, so a vaccine acts 5 times.
                vaccineData.health = 5;
            }

        }


    }

    public void CallVaccines()
    {
        GameObject[] vaccines = GameObject.FindGameObjectsWithTag("Vaccine");

        foreach (GameObject element in vaccines)
        {
            VaccineObjectScript vaccine = element.GetComponent<VaccineObjectScript>();

            foreach (List<TileObjectScript> row in mapGenerator.GetMap().map)
            {
                foreach (TileObjectScript tile in row)
                {
                    foreach (VirusObjectScript virus in tile.GetVirusList())
                    {
                        float gap = vaccine.GetGap(virus);
                        // The damage bands are: below 10 deals 3, below 20 deals 2, below 30 deals
                        // 1, and 30 or more deals nothing.
                        if (gap < 10)
                        {
                            virus.DecreaseHealth(3);
                            Debug.Log("Damage dealt: 3");
                        }
                        else if (gap < 20)
                        {
                            virus.DecreaseHealth(2);
                            Debug.Log("Damage dealt: 2");
                        }
                        else if (gap < 30)
                        {
                            virus.DecreaseHealth(1);
                            Debug.Log("Damage dealt: 1");
                        }

                        // Once a virus drops below 1 health, this vaccine skips the rest of that
                        // tile's list.
                        if (virus.GetData().health < 1)
                        {
                            break;
                        }

                    }

                }


            }

            // Health is checked before the decrement, so the notice comes on the vaccine's last
            // pass.
            if(vaccine.GetComponent<VaccineValue>().health == 1)
            {
                VaccineDead();
            }

            vaccine.DecreaseHealth(1);
            
        }

    }

    public void SabotageResearch(SettlementObject settlement, float sabotage)
    {
        //Sabotage progress
        if (settlement.GetVaccineDevelopeStart())
        {
            // The factor scales progress, so 0.5 turns 80 into 40. Progress is only touched after
            // development has started.
            settlement.GetValues().vaccineDevelopmentProgress *= sabotage;
            settlement.GetValues().vaccineDevelopmentProgress = Mathf.Clamp(settlement.GetValues().vaccineDevelopmentProgress, 0, 100);
        }
    }

    public void AidResearch(SettlementObject settlement, float researchRate)
    {
        //Aid the vaccine progress
        if (settlement.GetVaccineDevelopeStart())
        {
            settlement.GetValues().vaccineDevelopmentProgress += researchRate;
            settlement.GetValues().vaccineDevelopmentProgress = Mathf.Clamp(settlement.GetValues().vaccineDevelopmentProgress, 0, 100);
        }
    }

    public void SaturatedTile(TileObjectScript tile)
    {
        GameObject panel = Instantiate(feedbackPanel);
        FeedbackPanel panelScript = panel.GetComponent<FeedbackPanel>();

        //Notification Text 
        string text = "Tile (" + tile.GetTileData().GetX() + ", " + tile.GetTileData().GetY() + ") is 60% saturated!";
        panelScript.ChangeText(text);

        //Move the panel
        panelScript.transform.position += new Vector3(0, panelExtraHeight, 0);
        panelExtraHeight += 0.2f;
    }

    public void TileInfected(TileObjectScript tile)
    {
        GameObject panel = Instantiate(feedbackPanel);
        FeedbackPanel panelScript = panel.GetComponent<FeedbackPanel>();

        //Notification Text
        string text = "Tile (" + tile.GetTileData().GetX() + ", " + tile.GetTileData().GetY() + ") is Has been infected by the virus";
        panelScript.ChangeText(text);

        //Move the panel
        panelScript.transform.position += new Vector3(0, panelExtraHeight, 0);
        panelExtraHeight += 0.2f;
    }

    public void VaccineDevelopmentStart(TileObjectScript tile)
    {
        GameObject panel = Instantiate(feedbackPanel);
        FeedbackPanel panelScript = panel.GetComponent<FeedbackPanel>();

        //Notification Text
        string text = "Settlement (" + tile.GetTileData().GetX() + ", " + tile.GetTileData().GetY() + ") is alert of the virus's presence and started developing a vaccine!";
        panelScript.ChangeText(text);

        //Move the panel
        panelScript.transform.position += new Vector3(0, panelExtraHeight, 0);
        panelExtraHeight += 0.2f;
    }

    public void VaccineDevelopmentHalf(TileObjectScript tile)
    {
        GameObject panel = Instantiate(feedbackPanel);
        FeedbackPanel panelScript = panel.GetComponent<FeedbackPanel>();

        //Notification Text
        string text = "Settlement (" + tile.GetTileData().GetX() + ", " + tile.GetTileData().GetY() + ") is half done development a vaccine to the virus!";
        panelScript.ChangeText(text);

        //Move the panel
        panelScript.transform.position += new Vector3(0, panelExtraHeight, 0);
        panelExtraHeight += 0.2f;
    }

    public void VaccineDevelopmentComplete(TileObjectScript tile)
    {
        GameObject panel = Instantiate(feedbackPanel);
        FeedbackPanel panelScript = panel.GetComponent<FeedbackPanel>();

        //Notification Text
        string text = "Settlement (" + tile.GetTileData().GetX() + ", " + tile.GetTileData().GetY() + ") has finished developing a vaccine!";
        panelScript.ChangeText(text);

        //Move the panel
        panelScript.transform.position += new Vector3(0, panelExtraHeight, 0);
        panelExtraHeight += 0.2f;
    }

    public void VaccineDead()
    {
        GameObject panel = Instantiate(feedbackPanel);
        FeedbackPanel panelScript = panel.GetComponent<FeedbackPanel>();

        //Notification Text
        string text = "A vaccine has ran out of supplies...";
        panelScript.ChangeText(text);

        //Move the panel
        panelScript.transform.position += new Vector3(0, panelExtraHeight, 0);
        panelExtraHeight += 0.2f;
    }

    public void Victory()
    {
        //Victory Panel Instance
        GameObject panel = Instantiate(feedbackPanel);
        FeedbackPanel panelScript = panel.GetComponent<FeedbackPanel>();

        //Notification Text
        string text = "You have won!";
        panelScript.ChangeText(text);
        panelScript.ExitGame();

        //Move the panel
        panelScript.transform.position += new Vector3(0, panelExtraHeight, 0);
        panelExtraHeight += 0.2f;
    }

    public void Defeat()
    {
        //Defeat Panel Instance
        GameObject panel = Instantiate(feedbackPanel);
        FeedbackPanel panelScript = panel.GetComponent<FeedbackPanel>();

        //Notification Text
        string text = "You have lost";
        panelScript.ChangeText(text);
        panelScript.ExitGame();

        //Move the panel
        panelScript.transform.position += new Vector3(0, panelExtraHeight, 0);
        panelExtraHeight += 0.2f;
    }


}
