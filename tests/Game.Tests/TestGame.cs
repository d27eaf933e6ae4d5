using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game's data the way the game does (DicDataManager.LoadAllCsvData) on a save folder
/// of the test's own.
/// </summary>
internal static class TestGame
{
    /// <summary>A new game on an empty save folder; returns the folder.</summary>
    public static string NewGame()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", dir);
        Restart();
        return dir;
    }

    /// <summary>Forgets every manager and loads again from the current save folder.</summary>
    public static void Restart()
    {
        foreach (Type type in typeof(DicDataManager).Assembly.GetTypes())
        {
            Type baseType = type.BaseType;
            if (baseType != null && baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(ISingleton<>))
            {
                baseType.GetField("instance").SetValue(null, null);
            }
        }
        typeof(DicDataManager).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerLoop.RunToEnd(DicDataManager.GetInstance().LoadAllCsvData());
    }

    /// <summary>
    /// A new game with a fresh frame loop and window manager; an error inside a frame fails the
    /// test.
    /// </summary>
    public static void NewPlayedGame()
    {
        NewGame();
        PlayerLoop.Reset();
        PlayerLoop.ThrowExceptions = true;
        typeof(UIManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>
    /// As the player: the launcher object loads, the start button is pressed (guide already
    /// seen) and the main city shows.
    /// </summary>
    public static MainCityUI LogIn()
    {
        ISingleton<GameDataMgr>.Instance().FinishGuid();
        new GameObject("GameManager").AddComponent<GameManager>();
        PlayerLoop.Run(91);
        ExecuteEvents.Tap(((AssetCheckUI)UIManager.Instance.CurShowWnd).StarButton.gameObject);
        PlayerLoop.Frame();
        return (MainCityUI)UIManager.Instance.CurShowWnd;
    }

    /// <summary>The texts of the tips CommonTip is showing.</summary>
    public static List<string> TipTexts()
    {
        var texts = new List<string>();
        foreach (GameObject go in PlayerLoop.AllGameObjects())
        {
            if (go.name == "CommonTip") texts.Add(go.GetComponent<Text>().text);
        }
        return texts;
    }
}

/// <summary>
/// A test class whose every test starts on a new played game (TestGame.NewPlayedGame).
/// </summary>
public abstract class PlayedGameTest : IDisposable
{
    protected PlayedGameTest()
    {
        TestGame.NewPlayedGame();
    }

    public virtual void Dispose()
    {
        PlayerLoop.ThrowExceptions = false;
    }
}
