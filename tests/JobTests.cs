/*
 * Plays each job through Play's commands and the Game helpers, then checks scene state and UI
 * text. Scene 0 is the menu, scenes 1 and 2 are the games tested as mad scientist and researcher,
 * and scene 3 is the map generator harness. Game.Load seeds 7 unless told otherwise, so the
 * coordinates and values asserted here are those of that draw. Play.Command only logs a call whose
 * method throws or is missing, so such a call shows up as a failed assertion afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One test a job of ../shared/JOBS.md, played through the example's scenes and commands.
public class JobTests
{
    /// <summary>
    /// This is Material's default colour, so a tile still this colour has never had its colour set.
    /// </summary>
    static readonly Color White = new Color(1, 1, 1);

    [Fact]
    public void MainMenuButtonsSwitchThePanelShown()
    {
        Game.Load(0);
        MainMenuScript menu = Play.All<MainMenuScript>()[0];
        // Reads the three panels in the order Play.Screen tests them.
        bool[] Shown() => new[] { menu.mainMenuPanel.activeSelf, menu.gameModePanel.activeSelf, menu.instructionsPanel.activeSelf };
        Assert.Equal(new[] { true, false, false }, Shown());
        Play.Command("call MainMenuScript.OpenGameMode");
        Assert.Equal(new[] { false, true, false }, Shown());
        Play.Command("call MainMenuScript.OpenInstructions");
        Assert.Equal(new[] { false, false, true }, Shown());
        Play.Command("call MainMenuScript.OpenMainMenu");
        Assert.Equal(new[] { true, false, false }, Shown());
    }

    [Theory]
    [InlineData("RunMadScientistMode", GameController.GameMode.MadScientist)]
    [InlineData("RunResearcherMode", GameController.GameMode.Researcher)]
    public void MenuStartsEachMode(string button, GameController.GameMode mode)
    {
        Game.Load(0);
        Play.Command("call MainMenuScript." + button);
        // Starting a mode leaves no active MainMenuScript, and Controller then needs a
        // GameController to read the mode from.
        Assert.Empty(Play.All<MainMenuScript>());
        Assert.Equal(mode, Game.Controller.gameMode);
    }

    [Fact]
    public void GameStartsOnAJoinedHexMapWithNodesAndSettlements()
    {
        Game.Load(1);
        GameController controller = Game.Controller;
        List<List<TileObjectScript>> map = controller.GetComponent<MapGenerator>().GetMap().map;
        Assert.Equal(controller.gridSizeY, map.Count);
        Assert.All(map, row => Assert.Equal(controller.gridSizeX, row.Count));
        foreach (TileObjectScript tile in map.SelectMany(row => row))
        {
            // Tiles here have between two and six neighbours, and each neighbour lists the tile
            // back.
            Assert.InRange(tile.GetNumberOfNeighbors(), 2, 6);
            Assert.All(tile.GetNeighborList(), neighbour => Assert.Contains(tile, neighbour.GetNeighborList()));
            Assert.NotEqual(White, tile.GetComponent<MeshRenderer>().material.color);
            float altitude = tile.GetTileData().altitude;
            // Altitude picks the first child's sprite: below 31 gives none (Play prints flat),
            // below 61 gives hills, and anything else gives mountains. So 30 gives none, 45 gives
            // hills and 61 gives mountains.
            Assert.Equal(altitude < 31 ? null : altitude < 61 ? "hills" : "mountains", tile.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite?.name);
        }
        SettlementObject[] settlements = Play.All<SettlementObject>();
        Assert.Equal(controller.numberOfSettlements, settlements.Length);
        // Each settlement's sprite is named after its citySize.
        Assert.All(settlements, s => Assert.Equal(s.GetValues().citySize.ToString(), s.GetComponent<SpriteRenderer>().sprite.name));
        // This draw offers tiles with no food (hot and dry) to the settlements.
        Game.Load(1, 10);
        Assert.All(Play.All<SettlementObject>(), s => Assert.True(s.GetValues().population >= 0));
    }

    [Fact]
    public void MapGeneratorHarnessBuildsTheMapStepByStep()
    {
        Game.Load(3);
        // The steps must run in this order. The tiles list is read once after the first step, so
        // the later asserts test those same tile objects being coloured.
        Play.Command("call MapGeneratorTest.TestRunPopulateMap");
        List<TileObjectScript> tiles = Play.All<MapGenerator>()[0].GetMap().map.SelectMany(row => row).ToList();
        Assert.Equal(36, tiles.Count);
        Assert.All(tiles, t => Assert.Equal(White, t.GetComponent<MeshRenderer>().material.color));
        Play.Command("call MapGeneratorTest.TestRunAddNodes");
        Assert.All(tiles, t => Assert.NotEqual(White, t.GetComponent<MeshRenderer>().material.color));
        Play.Command("call MapGeneratorTest.TestRunAddSettlements");
        Assert.Equal(5, Play.All<SettlementObject>().Length);
    }

    [Fact]
    public void MadScientistInfectsATileFirstForFreeThenForTurns()
    {
        Game.Load(1);
        // Both coordinates rely on seed 7's map.
        TileObjectScript first = Game.Tile(2, 2);
        TileObjectScript second = Game.Tile(4, 3);
        // The first infection costs no turn: the tile gets 4 viruses and 40 saturation while the
        // turn stays at 1.
        Game.Click(first);
        Assert.Equal(4, first.GetNumberOfViruses());
        Assert.Equal(40, first.GetTileData().saturation);
        Assert.Equal("1", Game.Turn);

        Play.Command("call PlayerController.InfectTileTrigger");
        // Infecting an already infected tile leaves its count at 4.
        Game.Click(first);
        Assert.Equal(4, first.GetNumberOfViruses());
        // Read after the click's own frame, before the turns it starts can change the new tile's
        // counts. Running those turns then moves the turn from 1 to 9, eight turns.
        Game.ClickOneFrame(second);
        Assert.Equal(2, second.GetNumberOfViruses());
        Assert.Equal(1, second.GetTileData().saturation);
        Play.RunFrames();
        Assert.Equal("9", Game.Turn);
    }

    [Fact]
    public void MadScientistSaturatesATile()
    {
        Game.Load(1);
        TileObjectScript tile = Game.Tile(2, 2);
        Game.Click(tile);
        Play.Command("call PlayerController.SaturateTileTrigger");
        // Saturation rises from 40 to 60, and the frames that follow move the turn from 1 to 6.
        Game.ClickOneFrame(tile);
        Assert.Equal(60, tile.GetTileData().saturation);
        Play.RunFrames();
        Assert.Equal("6", Game.Turn);
    }

    [Fact]
    public void MadScientistSabotagesResearchOnASettlementOnly()
    {
        Game.Load(1);
        SettlementObject settlement = Game.Settlement;
        settlement.GetValues().vaccineDevelopmentProgress = 40;
        settlement.SetVaccineDevelopeStart(true);
        Play.Command("call PlayerController.SabotageTrigger");
        // A click on a tile with no settlement passes no turn and leaves sabotage armed, since the
        // next click works without another trigger.
        Game.Click(Game.TileWithoutSettlement);
        Assert.Equal("1", Game.Turn);
        Game.Click(Game.TileOf(settlement));
        // Sabotage takes 30 off the progress (40 to 10) and takes ten turns (1 to 11).
        Assert.Equal(10, settlement.GetValues().vaccineDevelopmentProgress);
        Assert.Equal("11", Game.Turn);
    }

    [Fact]
    public void ResearcherStartsWithOneInfectedTileAndTenTurns()
    {
        // The scene is loaded without reseeding, so only facts that hold on any map are checked.
        // One RunFrame lets the starting infection be read before RunFrames passes the turns up to
        // 11.
        Scenes.Register();
        SceneManager.LoadScene(2);
        SceneManager.RunFrame();
        TileObjectScript infected = Play.All<TileObjectScript>().Single(t => t.GetNumberOfViruses() > 0);
        Assert.Equal(Game.Controller.numberOfViruses, infected.GetNumberOfViruses());
        Assert.Equal(40, infected.GetTileData().saturation);
        Play.RunFrames();
        Assert.Equal("11", Game.Turn);
    }

    [Fact]
    public void ResearcherHaltsATilesSaturationForThreeTurns()
    {
        Game.Load(2);
        TileObjectScript tile = Play.All<TileObjectScript>().First(t => t.GetNumberOfViruses() == 0);
        // Gives the tile viruses and a saturation of 5 directly, with no turn spent.
        Game.Controller.InfectTile(tile, 2, 5);
        Play.Command("call PlayerController.HaltSaturationTrigger");
        Game.Click(tile);
        // Halting takes three turns (11 to 14), and across them the saturation stays at 5.
        Assert.Equal("14", Game.Turn);
        Assert.Equal(5, tile.GetTileData().saturation);
        Play.Command("call PlayerController.HaltSaturationTrigger");
        // A second halt on another tile passes more turns, after which the first tile's saturation
        // has grown past 5, so its halt has ended.
        Game.Click(Play.All<TileObjectScript>().First(t => t != tile));
        Assert.True(tile.GetTileData().saturation > 5);
    }

    [Fact]
    public void ResearcherIncreasesASettlementsAwareness()
    {
        Game.Load(2);
        SettlementObject settlement = Game.Settlement;
        settlement.GetValues().awareness = 30;
        Play.Command("call PlayerController.IncreaseAwarenessTrigger");
        // As with sabotage, a click off a settlement passes no turn and leaves the action armed.
        Game.Click(Game.TileWithoutSettlement);
        Assert.Equal("11", Game.Turn);
        Game.ClickOneFrame(Game.TileOf(settlement));
        // Awareness rises by 10 (30 to 40), and the action takes five turns (11 to 16).
        Assert.Equal(40, settlement.GetValues().awareness);
        Play.RunFrames();
        Assert.Equal("16", Game.Turn);
    }

    [Fact]
    public void ResearcherAidsResearchThatHasStarted()
    {
        Game.Load(2);
        SettlementObject settlement = Game.Settlement;
        settlement.GetValues().vaccineDevelopmentProgress = 20;
        settlement.SetVaccineDevelopeStart(false);
        Play.Command("call PlayerController.AidResearchTrigger");
        Game.Click(Game.TileOf(settlement));
        // Aid on research that has not started changes nothing.
        Assert.Equal(20, settlement.GetValues().vaccineDevelopmentProgress);
        settlement.SetVaccineDevelopeStart(true);
        Play.Command("call PlayerController.AidResearchTrigger");
        Game.Click(Game.TileOf(settlement));
        // Once research has started, aid adds 10 (20 to 30), and no turn has passed after either
        // click.
        Assert.Equal(30, settlement.GetValues().vaccineDevelopmentProgress);
        Assert.Equal("11", Game.Turn);
    }

    [Fact]
    public void TurnsSaturateMultiplyAndSpreadTheVirus()
    {
        Game.Load(1);
        TileObjectScript tile = Game.Tile(2, 2);
        // Seven viruses at 60 saturation, so the first turn reports 60%.
        Game.Controller.InfectTile(tile, 7, 60);
        Game.PassTurns(1);
        Assert.Contains("Tile (2, 2) is 60% saturated!", Game.Notices);
        bool multiplied = false;
        // Runs up to 50 turns, until the count has once exceeded 7 and a neighbour carries
        // viruses. The multiplied flag is read before each turn passes, and running out of turns
        // fails the asserts instead of looping on.
        for (int turn = 0; turn < 50 && !(multiplied && tile.GetNeighborList().Any(n => n.GetNumberOfViruses() > 0)); turn++)
        {
            multiplied |= tile.GetNumberOfViruses() > 7;
            Game.PassTurns(1);
        }
        Assert.True(multiplied);
        TileObjectScript reached = tile.GetNeighborList().First(n => n.GetNumberOfViruses() > 0);
        // At gives "x y", which becomes "x, y", so a neighbour at 2 3 is named Tile (2, 3).
        Assert.Contains("Tile (" + Game.At(reached).Replace(" ", ", ") + ") is Has been infected by the virus", Game.Notices);
    }

    [Fact]
    public void SettlementsResearchAVaccineFromTheirTilesViruses()
    {
        Game.Load(1);
        SettlementObject settlement = Game.Settlement;
        TileObjectScript tile = Game.TileOf(settlement);
        string name = "Settlement (" + Game.At(tile).Replace(" ", ", ") + ")";
        Game.Controller.InfectTile(tile, 4, 40);
        CityValue city = settlement.GetValues();
        city.awareness = 85;
        city.vaccineDevelopmentProgress = 99.5f;
        Game.PassTurns(1);
        // After one turn, awareness drops by 5 (85 to 80), progress starts over at 0, and the
        // notice says development began.
        Assert.Equal(80, city.awareness);
        Assert.Equal(0, city.vaccineDevelopmentProgress);
        Assert.Contains(name + " is alert of the virus's presence and started developing a vaccine!", Game.Notices);
        VaccineValue vaccine = Play.All<VaccineValue>().Single();
        // Exactly one vaccine exists, and its temperature equals the mean of the tile's virus
        // temperatures to three decimal places.
        Assert.Equal(tile.GetVirusList().Average(v => v.GetData().temperature), vaccine.temperature, 3);
        Assert.Equal(5, vaccine.health);

        Game.PassTurns(2);
        // Notices stay until closed, so both milestones are still listed after two turns.
        Assert.Contains(name + " is half done development a vaccine to the virus!", Game.Notices);
        Assert.Contains(name + " has finished developing a vaccine!", Game.Notices);
        Game.PassTurns(3);
        // Three more turns leave progress under 50 again, yet the half-done notice was not posted
        // a second time.
        Assert.True(city.vaccineDevelopmentProgress < 50);
        Assert.Single(Game.Notices, n => n.StartsWith(name + " is half done"));
    }

    [Fact]
    public void TurnTextCountsUpEachTurn()
    {
        Game.Load(1);
        // No frames run here, so the three turns show one per RunFrame: 1, then 2, 3 and 4.
        Game.Player.PassTime(3);
        foreach (string turn in new[] { "1", "2", "3", "4" })
        {
            Assert.Equal(turn, Game.Turn);
            SceneManager.RunFrame();
        }
    }

    [Fact]
    public void TheEndIsCheckedAfterTurnsAndItsNoticeReturnsToTheMenu()
    {
        Game.Load(1);
        Play.Command("call PlayerController.SaturateTileTrigger");
        // On this draw, the saturate click at (0, 0) ends the game, and the loss notice is the
        // only one left.
        Game.Click(Game.Tile(0, 0));
        Assert.Equal(new[] { "You have lost" }, Game.Notices);
        Play.Command("call FeedbackPanel.DestroyPanel");
        // Closing that notice brings back exactly one active main menu.
        Assert.Single(Play.All<MainMenuScript>());
    }

    [Fact]
    public void NoticesStackAndCloseOneByOne()
    {
        Game.Load(1);
        Game.Controller.TileInfected(Game.Tile(0, 0));
        Game.Controller.TileInfected(Game.Tile(1, 1));
        // Each notice sits 0.2 above the one before it, compared to three decimal places.
        float[] heights = Play.All<FeedbackPanel>().Select(n => n.transform.position.y).ToArray();
        Assert.Equal(0.2f, heights[1] - heights[0], 3);
        // DestroyPanel acts on the first FeedbackPanel found, which is the oldest, so only the
        // second notice's text remains.
        Play.Command("call FeedbackPanel.DestroyPanel");
        Assert.Equal(new[] { "Tile (1, 1) is Has been infected by the virus" }, Game.Notices);
        Game.Controller.TileInfected(Game.Tile(2, 2));
        // The newest notice, second in scene order, takes the height the second notice had before
        // the close.
        Assert.Equal(heights[1], Play.All<FeedbackPanel>()[1].transform.position.y, 3);
    }

    [Fact]
    public void IntelPanelShowsThePointedTile()
    {
        Game.Load(1);
        IntelPanelScript intel = Play.All<IntelPanelScript>()[0];
        string Shown(GameObject field) => field.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text;
        SettlementObject settlement = Game.Settlement;
        EnviromentValue data = Game.TileOf(settlement).GetTileData();
        // Pointing needs no click: the panel opens as soon as the mouse is over a tile.
        Play.Command("point " + Game.At(Game.TileOf(settlement)));
        Assert.True(intel.panel.activeSelf);
        // The four environment fields show the tile's values as ToString gives them, and the next
        // four show the city's values.
        Assert.Equal(new[] { data.temperature, data.humidity, data.altitude, data.saturation }.Select(v => v.ToString()),
            new[] { intel.temperatureObject, intel.humidityObject, intel.altitudeObject, intel.saturationObject }.Select(Shown));
        CityValue city = settlement.GetValues();
        Assert.Equal(new[] { city.citySize.ToString(), city.cityFocus.ToString(), city.awareness.ToString(), city.vaccineDevelopmentProgress.ToString() },
            new[] { intel.settlementSizeObject, intel.settlementFocusObject, intel.awarenessObject, intel.vaccineDevelopmentObject }.Select(Shown));
        Play.Command("point " + Game.At(Game.TileWithoutSettlement));
        // Over a tile with no settlement, the settlement fields are blanked to a single space.
        Assert.Equal(" ", Shown(intel.settlementSizeObject));
        // No tile is at (99, 99), so the mouse aims at empty ground and the panel hides.
        Play.Command("point 99 99");
        Assert.False(intel.panel.activeSelf);
    }
}
