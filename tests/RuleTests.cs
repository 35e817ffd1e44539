/*
 * Loads a game scene per test, edits tile, settlement, virus or vaccine data directly, calls one
 * controller or settlement method and checks the result. Together the tests pin the numeric limits
 * that the simulation's jobs depend on: hex neighbours, settlement size and focus thresholds,
 * saturation caps, virus weakening and removal, vaccine supplies, and each game mode's win and
 * loss conditions. End and supply messages are read back through Game.Notices, so each test starts
 * from a fresh load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
    [Theory]
    [InlineData(0, 0, "0 1,1 0")]
    [InlineData(2, 3, "1 2,1 3,2 2,2 4,3 2,3 3")]
    [InlineData(1, 3, "0 3,0 4,1 2,1 4,2 3,2 4")]
    [InlineData(1, 5, "0 5,1 4,2 5")]
    [InlineData(5, 0, "4 0,4 1,5 1")]
    public void TilesJoinTheirHexNeighbours(int x, int y, string neighbours)
    {
        Game.Load(3);
        // The neighbour lists are read only after this console command has run.
        Play.Command("call MapGeneratorTest.TestRunPopulateMap");
        // The neighbours are sorted so that the comparison does not depend on the order
        // GetNeighborList returns them in.
        Assert.Equal(neighbours, string.Join(",", Game.Tile(x, y).GetNeighborList().Select(Game.At).OrderBy(at => at)));
    }

    [Fact]
    public void SettlementSizeAndFocusFollowTheirThresholds()
    {
        Game.Load(1);
        SettlementObject settlement = Game.Settlement;
        CityValue city = settlement.GetValues();
        // Each pair sits on one side of a boundary, so 1000 is the first town, 5000 the first city
        // and 7500 the first metropolis.
        foreach ((float population, CityValue.size size) in new[] { (999f, CityValue.size.village), (1000f, CityValue.size.town),
            (4999f, CityValue.size.town), (5000f, CityValue.size.city), (7499f, CityValue.size.city), (7500f, CityValue.size.metropolis) })
        {
            city.population = population;
            settlement.AdjustSettlementSize();
            Assert.Equal(size, city.citySize);
            // The settlement's sprite is expected to be named after its size value.
            Assert.Equal(size.ToString(), settlement.GetComponent<SpriteRenderer>().sprite.name);
        }
        EnviromentValue tile = Game.TileOf(settlement).GetTileData();
        // Every row after the first keeps food at 64, one below the Argiculture row, so later
        // rules are reached. Humidity 35 still gives Idustrial and 36 moves to Tourism. Altitude
        // 39 gives Commercial, but 40 or a temperature of 35 gives None.
        foreach ((float food, float humidity, float altitude, float temperature, CityValue.focus focus) in new[] {
            (65f, 30f, 70f, 50f, CityValue.focus.Argiculture), (64f, 35f, 70f, 50f, CityValue.focus.Idustrial),
            (64f, 36f, 65f, 50f, CityValue.focus.Tourism), (64f, 50f, 39f, 50f, CityValue.focus.Commercial),
            (64f, 50f, 40f, 50f, CityValue.focus.None), (64f, 50f, 39f, 35f, CityValue.focus.None) })
        {
            tile.foodSources = food;
            tile.humidity = humidity;
            tile.altitude = altitude;
            tile.temperature = temperature;
            settlement.AdjustFocus();
            Assert.Equal(focus, city.cityFocus);
        }
    }

    [Fact]
    public void SaturationGrowsOnInfectedTilesUpToTenPerVirus()
    {
        Game.Load(1);
        TileObjectScript infected = Game.Tile(2, 2);
        TileObjectScript clean = Game.Tile(4, 4);
        // Two viruses at 19.95 saturation should end at exactly 20, the ten-per-virus cap, while
        // the clean tile's 30 falls to 0.
        Game.Controller.InfectTile(infected, 2, 19.95f);
        clean.GetTileData().saturation = 30;
        Game.Controller.SetSaturation();
        Assert.Equal(20, infected.GetTileData().saturation);
        Assert.Equal(0, clean.GetTileData().saturation);
    }

    [Fact]
    public void AVirusWithNoHealthLeavesItsTileAndTheScene()
    {
        Game.Load(1);
        TileObjectScript tile = Game.Tile(2, 2);
        Game.Controller.InfectTile(tile, 3, 30);
        VirusObjectScript dying = tile.GetVirus(0);
        dying.GetData().health = 0;
        // The dead virus leaves the tile's list at once, but the scene still counts it until
        // frames run, because Unity defers object destruction.
        Game.Controller.DestroyVirus();
        Assert.Equal(2, tile.GetNumberOfViruses());
        Assert.DoesNotContain(dying, tile.GetVirusList());
        Play.RunFrames();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Virus").Length);
    }

    [Fact]
    public void UnsuitedAndCrowdedVirusesWeaken()
    {
        Game.Load(1);
        TileObjectScript tile = Game.Tile(2, 2);
        EnviromentValue data = tile.GetTileData();
        Game.Controller.InfectTile(tile, 10, 50);
        for (int i = 0; i < 10; i++)
        {
            VirusValue virus = tile.GetVirus(i).GetData();
            // The first nine viruses are 0 to 8 degrees from the tile and the tenth is 40 degrees
            // off. The expected health is 5 for gaps up to 7, 4 for the gap of 8 and 3 for the gap
            // of 40.
            virus.temperature = data.temperature + (i < 9 ? i : 40);
            virus.humidity = data.humidity;
            virus.altitude = data.altitude;
        }
        Game.Controller.KillVirus();
        Assert.Equal(new[] { 5, 5, 5, 5, 5, 5, 5, 5, 4, 3 }, tile.GetVirusList().Select(v => v.GetData().health));
    }

    [Fact]
    public void VaccinesDamageVirusesByGapUntilTheirSuppliesRunOut()
    {
        Game.Load(1);
        TileObjectScript tile = Game.Tile(2, 2);
        Game.Controller.InfectTile(tile, 4, 40);
        GameObject vaccine = Object.Instantiate(Game.Controller.vaccineObject);
        vaccine.GetComponent<VaccineValue>().health = 2;
        // Lets the new vaccine object go through Unity's start-up before vaccines are called.
        Play.RunFrames();
        float[] gaps = { 9, 19, 29, 30 };
        for (int i = 0; i < 4; i++)
        {
            VirusValue virus = tile.GetVirus(i).GetData();
            // Humidity and altitude are zero, so only temperature sets each gap. Gaps 9, 19, 29
            // and 30 leave health 2, 3, 4 and 5.
            virus.temperature = gaps[i];
            virus.humidity = 0;
            virus.altitude = 0;
        }
        Game.Controller.CallVaccines();
        Assert.Equal(new[] { 2, 3, 4, 5 }, tile.GetVirusList().Select(v => v.GetData().health));
        Assert.Empty(Game.Notices);
        // A vaccine given health 2 gets through the first call silently. The second call reports
        // that it ran out, and its object is gone afterwards.
        Game.Controller.CallVaccines();
        Assert.Equal(new[] { "A vaccine has ran out of supplies..." }, Game.Notices);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Vaccine"));
    }

    [Theory]
    [InlineData(GameController.GameMode.MadScientist, 36, 70, "You have won!")]
    [InlineData(GameController.GameMode.MadScientist, 36, 60, null)]
    [InlineData(GameController.GameMode.MadScientist, 0, 0, "You have lost")]
    [InlineData(GameController.GameMode.Researcher, 3, 10, "You have won!")]
    [InlineData(GameController.GameMode.Researcher, 21, 10, null)]
    [InlineData(GameController.GameMode.Researcher, 22, 10, "You have lost")]
    public void EachModeWinsAndLosesOnItsOwnConditions(GameController.GameMode mode, int infectedTiles, float saturation, string end)
    {
        Game.Load(1);
        GameController controller = Game.Controller;
        controller.gameMode = mode;
        // MadScientist wins with 36 tiles at 70 saturation, makes no call at 60 and loses with
        // none. Researcher wins at 3 infected tiles, is undecided at 21 and loses at 22.
        foreach (TileObjectScript tile in Play.All<TileObjectScript>().Take(infectedTiles))
        {
            controller.InfectTile(tile, 7, saturation);
        }
        controller.ClearMapflags();
        controller.CheckVictoryDefeatConditions();
        Assert.Equal(end == null ? new string[0] : new[] { end }, Game.Notices);
    }
}
