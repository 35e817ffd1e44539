/*
 * Loads a scene with a fixed random seed and reads the game's state along the same paths as
 * Play.Screen. Input goes through Play.Command, whose call, point and click commands end with
 * frames run until no coroutine is left. Load must come first, because Controller, Player and
 * Settlement index what FindObjectsOfType returns and throw when the scene holds none.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The scenes share one engine, so the tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as examples/Play does: its scene list, its commands, its frames.
static class Game
{
    public static void Load(int scene, int seed = 7)
    {
        Scenes.Register();
        // Seeding before LoadScene means the same seed and the same calls give the same map, which
        // is what lets tests name tiles such as (2, 2).
        Random.InitState(seed);
        SceneManager.LoadScene(scene);
        Play.RunFrames();
    }

    public static GameController Controller => Play.All<GameController>()[0];

    public static PlayerController Player => Play.All<PlayerController>()[0];

    public static string Turn => Controller.turnText.GetComponent<Text>().text;

    public static string[] Notices => Play.All<FeedbackPanel>().Select(n => n.transform.GetChild(1).GetComponent<Text>().text).ToArray();

    public static TileObjectScript Tile(int x, int y) => Play.All<MapGenerator>()[0].GetMap().GetTileData(x, y);

    public static SettlementObject Settlement => Play.All<SettlementObject>()[0];

    public static TileObjectScript TileOf(SettlementObject settlement) => settlement.GetComponentInParent<TileObjectScript>();

    public static TileObjectScript TileWithoutSettlement => Play.All<TileObjectScript>().First(t => t.GetComponentInChildren<SettlementObject>() == null);

    public static string At(TileObjectScript tile) => tile.GetTileData().GetX() + " " + tile.GetTileData().GetY();

    public static void Click(TileObjectScript tile) => Play.Command("click " + At(tile));

    // The click's own frame, before the turns it starts.
    public static void ClickOneFrame(TileObjectScript tile)
    {
        // The point command already runs frames, so the press lasts only this one RunFrame. That
        // frame listed its coroutines before Update, so any the click starts wait for the caller's
        // RunFrames.
        Play.Command("point " + At(tile));
        Input.PressMouseButton(0);
        SceneManager.RunFrame();
    }

    public static void PassTurns(int turns)
    {
        Player.PassTime(turns);
        Play.RunFrames();
    }
}
