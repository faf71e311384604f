using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, on a fresh device unless a data folder is given.</summary>
static class Game
{
    public static void Start(string dataPath = null)
    {
        Application.persistentDataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "tower-bird-tests", Guid.NewGuid().ToString());
        DB.Instance = null;
        AdsHelper.Instance = new AdsHelper();
        Store.paid = false;
        PlayGamesPlatform.Instance.scores.Clear();
        PlayGamesPlatform.Instance.achievements.Clear();
        PlayGamesPlatform.Instance.screens.Clear();
        Scene.Start();
    }

    public static GUI Gui => Camera.main.GetComponent<GUI>();

    public static State State => Camera.main.GetComponent<State>();

    public static void Taps(params string[] lines)
    {
        foreach (string line in lines)
        {
            Scene.Tap(line);
        }
    }
}
