// Starts the game as Unity would and lets a player play it from the console: each command is a button press,
// a mouse move or a click, and after each the program prints what the screen shows.
//   call Component.Method   press a button: the method on the first active object carrying that component
//   point X Y               the mouse over tile (X, Y); a place off the map points at empty ground
//   click X Y               the same, and the left mouse button pressed for one frame
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Play
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
        RunFrames();
        Console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Command(line);
            Console.Write(Screen());
        }
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "call":
                    string[] target = words[1].Split('.');
                    Type type = typeof(GameController).Assembly.GetType(target[0]);
                    type.GetMethod(target[1], Type.EmptyTypes).Invoke(Object.FindObjectsOfType(type).First(), null);
                    break;
                case "point":
                case "click":
                    PointAt(int.Parse(words[1]), int.Parse(words[2]));
                    if (words[0] == "click")
                    {
                        Input.PressMouseButton(0);
                    }
                    break;
                default:
                    Console.WriteLine("commands: call Component.Method, point X Y, click X Y");
                    return;
            }
        }
        catch (Exception e)
        {
            // Unity logs what a script throws and plays on.
            Debug.LogError(e.InnerException ?? e);
        }
        RunFrames();
    }

    public static void PointAt(int x, int y)
    {
        TileObjectScript tile = All<TileObjectScript>()
            .FirstOrDefault(t => t.GetTileData().GetX() == x && t.GetTileData().GetY() == y);
        Input.mousePosition = tile == null ? new Vector3(-100, 100, 0) : new Vector3(tile.transform.position.x, tile.transform.position.z, 0);
    }

    // Frames run until no coroutine is left, one at least.
    public static void RunFrames()
    {
        do
        {
            SceneManager.RunFrame();
        }
        while (SceneManager.runningCoroutines > 0);
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (MainMenuScript menu in All<MainMenuScript>())
        {
            GameObject shown = new[] { menu.mainMenuPanel, menu.gameModePanel, menu.instructionsPanel }.First(p => p.activeSelf);
            screen.AppendLine("menu: " + shown.name);
        }
        foreach (GameController controller in All<GameController>())
        {
            screen.AppendLine("turn: " + controller.turnText.GetComponent<Text>().text);
        }
        foreach (FeedbackPanel notice in All<FeedbackPanel>())
        {
            screen.AppendLine("notice: " + notice.transform.GetChild(1).GetComponent<Text>().text);
        }
        foreach (IntelPanelScript intel in All<IntelPanelScript>().Where(i => i.panel.activeSelf))
        {
            screen.Append("intel:");
            for (int i = 0; i < intel.panel.transform.childCount; i++)
            {
                Transform field = intel.panel.transform.GetChild(i);
                screen.Append(" " + field.gameObject.name + " " + field.GetChild(0).GetComponent<Text>().text + " |");
            }
            screen.AppendLine();
        }
        foreach (MapGenerator generator in All<MapGenerator>().Where(g => g.GetMap() != null))
        {
            foreach (TileObjectScript tile in generator.GetMap().map.SelectMany(row => row))
            {
                screen.AppendLine(Describe(tile));
            }
        }
        return screen.ToString();
    }

    static string Describe(TileObjectScript tile)
    {
        EnviromentValue data = tile.GetTileData();
        Color colour = tile.GetComponent<MeshRenderer>().material.color;
        Sprite altitude = tile.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        string line = $"tile {data.GetX()} {data.GetY()} #{Hex(colour.r)}{Hex(colour.g)}{Hex(colour.b)} {altitude?.name ?? "flat"}";
        SettlementObject settlement = tile.GetComponentInChildren<SettlementObject>();
        if (settlement != null)
        {
            CityValue city = settlement.GetValues();
            line += $" | {settlement.GetComponent<SpriteRenderer>().sprite.name} {city.cityFocus} awareness {city.awareness} research {city.vaccineDevelopmentProgress}";
        }
        return line + $" | viruses {tile.GetNumberOfViruses()} saturation {data.saturation}";
    }

    public static T[] All<T>() => Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

    static string Hex(float channel) => ((int)Math.Round(channel * 255)).ToString("X2");
}
