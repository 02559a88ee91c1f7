using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and empty PlayerPrefs, loads the host's scenes and drives
/// them with the host's own commands.
/// </summary>
public abstract class GameTest
{
    static GameTest()
    {
        Scenes.RegisterAll();
    }

    protected GameTest()
    {
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
    }

    protected static void Load(string scene)
    {
        EngineHost.LoadScene(scene);
        EngineHost.Frame();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    protected static void RunUntil(Func<bool> done, float seconds = 5)
    {
        for (int frame = 0; frame < seconds * 60 && !done(); frame++)
        {
            EngineHost.Frame();
        }
    }

    protected static GameObject Obj(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool Printed(string text)
    {
        return EngineHost.Output.Any(line => line.Contains(text));
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static HealthScript Player
    {
        get { return Get<HealthScript>("Player"); }
    }

    protected static GameManager Game
    {
        get { return Get<GameManager>("Scripts"); }
    }

    /// <summary>
    /// A copy of the level spawner's prefab of the given kind, placed at x, y.
    /// </summary>
    protected static GameObject Fish(int kind, float x, float y)
    {
        Component spawner = Obj("AddFish").GetComponent<MonoBehaviour>();
        var prefab = (Transform)spawner.GetType().GetField("fishPrefab" + kind).GetValue(spawner);
        Transform fish = UnityEngine.Object.Instantiate(prefab);
        fish.position = new Vector3(x, y, -1);
        fish.gameObject.name = "100" + kind;
        return fish.gameObject;
    }

    /// <summary>
    /// A fish of the given kind put on the player's head.
    /// </summary>
    protected static GameObject FishAtHead(int kind)
    {
        Vector3 head = Obj("Player").transform.Find("dau").position;
        return Fish(kind, head.x, head.y);
    }

    /// <summary>
    /// A fish of the given kind with its head put on the player.
    /// </summary>
    protected static GameObject FishHeadOnPlayer(int kind)
    {
        GameObject fish = Fish(kind, 0, 0);
        fish.transform.position += Obj("Player").transform.position - fish.transform.Find("dau").position;
        return fish;
    }

    /// <summary>
    /// A free-roam level with its sea emptied, so that only the fish a test places swim in it.
    /// </summary>
    protected static void CalmLevel(int level)
    {
        Load("Level" + level);
        Component spawner = Obj("AddFish").GetComponent<MonoBehaviour>();
        for (int i = 1; i <= 5; i++)
        {
            spawner.GetType().GetField("numberFish" + i)?.SetValue(spawner, 0);
        }
        Get<AddItems>("AddItems").numberBombItem = 0;
        Get<AddItemSpeed>("AddItemSpeed").timeDelayAdd = 1000;
    }

    /// <summary>
    /// A calm level won with two lives at the max score, then run for the given seconds.
    /// </summary>
    protected static void WinCalmLevel(int level, string seconds)
    {
        CalmLevel(level);
        Player.lifes = 2;
        Player.scores = Scenes.MaxScore;
        Do("run " + seconds);
    }
}
