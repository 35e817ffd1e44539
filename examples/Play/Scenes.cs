// The host's part of Unity: the prefabs and scenes that the Unity editor would hold, built from code.
// The art is blank placeholders: sprites with a name and nothing else.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Prefabs built once by Register as assets, kept out of the scene; the scene builders hand
    /// them to the generator and controller, which clone them.
    /// </summary>
    static GameObject tile;
    static GameObject settlement;
    static GameObject virus;
    static GameObject vaccine;
    static GameObject notice;

    // Unity's build settings: 0 main menu, 1 Mad Scientist, 2 Researcher, 3 map generator test.
    public static void Register()
    {
        // A second call returns here, so the prefabs are not rebuilt and the scene list is not
        // doubled.
        if (SceneManager.scenesInBuild.Count > 0)
        {
            return;
        }
        tile = Make("Tile", null, true, typeof(EnviromentValue), typeof(MeshRenderer), typeof(BoxCollider), typeof(TileObjectScript));
        // Physics.Raycast hits a tile only inside this box around its position, which is where
        // PointAt puts the mouse.
        tile.GetComponent<BoxCollider>().size = new Vector3(1.1f, 0.2f, 1.35f);
        tile.GetComponent<TileObjectScript>().hills = new Sprite { name = "hills" };
        tile.GetComponent<TileObjectScript>().mountains = new Sprite { name = "mountains" };
        // Must stay the tile's first child: Describe reads the altitude sprite from GetChild(0).
        Make("Altitude Sprite", tile, true, typeof(SpriteRenderer));

        settlement = Make("Settlement", null, true, typeof(CityValue), typeof(SpriteRenderer), typeof(SettlementObject));
        // Clone copies the tag, so every spawned settlement carries it for tag searches.
        settlement.tag = "Settlement";
        SettlementObject sprites = settlement.GetComponent<SettlementObject>();
        sprites.village = new Sprite { name = "village" };
        sprites.town = new Sprite { name = "town" };
        sprites.city = new Sprite { name = "city" };
        sprites.metropolis = new Sprite { name = "metropolis" };

        virus = Make("Virus", null, true, typeof(VirusValue), typeof(VirusObjectScript));
        virus.tag = "Virus";
        vaccine = Make("Vaccine", null, true, typeof(VaccineValue), typeof(VaccineObjectScript));
        vaccine.tag = "Vaccine";
        notice = Make("Notice", null, true, typeof(FeedbackPanel));
        // Child order matters: Screen reads the notice text from GetChild(1), so the button stays
        // first and the text second.
        Make("Close Button", notice, true);
        Make("Text", notice, true, typeof(Text));

        // Added in the index order given above; LoadScene runs the builder, then sends Awake to
        // what it made.
        SceneManager.scenesInBuild.Add(MainMenu);
        SceneManager.scenesInBuild.Add(() => Game(GameController.GameMode.MadScientist));
        SceneManager.scenesInBuild.Add(() => Game(GameController.GameMode.Researcher));
        SceneManager.scenesInBuild.Add(MapGeneratorTestScene);
    }

    static GameObject Make(string name, GameObject parent, bool isAsset, params Type[] components)
    {
        // With isAsset false the object joins the scene and is found by searches and ray casts.
        GameObject made = new GameObject(name, isAsset);
        made.transform.parent = parent?.transform;
        foreach (Type component in components)
        {
            made.AddComponent(component);
        }
        return made;
    }

    static void MainMenu()
    {
        MainMenuScript menu = Make("Main Menu", null, false, typeof(MainMenuScript)).GetComponent<MainMenuScript>();
        menu.mainMenuPanel = Make("Main Menu Panel", menu.gameObject, false);
        menu.gameModePanel = Make("Game Mode Panel", menu.gameObject, false);
        menu.instructionsPanel = Make("Instructions Panel", menu.gameObject, false);
        // Screen prints the first active panel, so the main menu panel shows at the start.
        menu.gameModePanel.SetActive(false);
        menu.instructionsPanel.SetActive(false);
    }

    static MapGenerator Generator(GameObject holder)
    {
        MapGenerator generator = holder.AddComponent<MapGenerator>();
        generator.tilePrefab = tile;
        generator.settlementPrefab = settlement;
        return generator;
    }

    static void Game(GameController.GameMode mode)
    {
        // Rays start at the camera's height of 10 and point down, so only colliders below it can
        // be hit.
        Make("Main Camera", null, false, typeof(Camera)).transform.position = new Vector3(3, 10, -3);
        GameObject turnText = Make("Turn Text", null, false, typeof(Text));
        // Screen prints this text as the turn.
        turnText.GetComponent<Text>().text = "1";

        GameObject holder = Make("GameController", null, false);
        holder.tag = "GameController";
        // Awake and Start reach components in the order added: the generator, then
        // PlayerController, then GameController.
        Generator(holder);
        holder.AddComponent<PlayerController>();
        GameController controller = holder.AddComponent<GameController>();
        controller.virus = virus;
        controller.vaccineObject = vaccine;
        controller.feedbackPanel = notice;
        controller.turnText = turnText;
        controller.gameMode = mode;

        IntelPanelScript intel = Make("Intel", null, false, typeof(IntelPanelScript)).GetComponent<IntelPanelScript>();
        intel.panel = Make("Intel Panel", intel.gameObject, false);
        intel.environmentObject = Field(intel.panel, "Environment");
        intel.temperatureObject = Field(intel.panel, "Temperature");
        intel.humidityObject = Field(intel.panel, "Humidity");
        intel.altitudeObject = Field(intel.panel, "Altitude");
        intel.saturationObject = Field(intel.panel, "Saturation");
        intel.settlementSizeObject = Field(intel.panel, "Settlement Size");
        intel.settlementFocusObject = Field(intel.panel, "Settlement Focus");
        intel.awarenessObject = Field(intel.panel, "Awareness");
        intel.vaccineDevelopmentObject = Field(intel.panel, "Vaccine Development");
    }

    /// <summary>
    /// One child named Text per field; Screen prints the field's name and the text of GetChild(0).
    /// </summary>
    static GameObject Field(GameObject panel, string name)
    {
        GameObject field = Make(name, panel, false);
        Make("Text", field, false, typeof(Text));
        return field;
    }

    static void MapGeneratorTestScene()
    {
        GameObject holder = Make("Map Generator", null, false);
        MapGeneratorTest test = holder.AddComponent<MapGeneratorTest>();
        test.map = Generator(holder);
        // A small map for the test scene: a 6 by 6 grid with 3 nodes and 5 settlements.
        test.gridSizeX = 6;
        test.gridSizeY = 6;
        test.numberOfNodes = 3;
        test.numberOfSettlements = 5;
    }
}
