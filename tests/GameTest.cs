using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example's host afresh, in the Level scene, and acts as a user does.</summary>
public abstract class GameTest
{
    /// <summary>What the engine, the audio and the Android bridge printed.</summary>
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Engine.log = log;
        Host.Start();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static bool Active(string name) => Engine.AllObjects().Any(o => o.name == name && o.activeInHierarchy);

    protected static T Find<T>(string name) where T : Component => Engine.AllObjects().First(o => o.name == name).GetComponent<T>();

    protected static GameController Game => Jun_ComponentSingletonObject<GameController>.instance;

    protected static int[] Prefs(params string[] keys) => keys.Select(key => PlayerPrefs.GetInt(key)).ToArray();

    protected static bool Called(string call) => AndroidJavaObject.calls.Contains(call);

    /// <summary>The Android side's paid answer, sent by name to "HBManager" as the SDK would: only a test's own call plays it.</summary>
    protected static void Paid(string code) => GameObject.Find("HBManager").SendMessage("CloseBGWind", code);

    /// <summary>Buys the hunt, then picks the level in the hunt list and taps Play.</summary>
    protected static void PlayHunt(int level, int group = 1)
    {
        Paid("11");
        Host.Tap("GroupButton(Clone)", group);
        Host.Tap("LevelButton(Clone)", level);
        Host.Tap("Play");
    }

    protected static void Shoot(params int[] rings)
    {
        foreach (int ring in rings)
        {
            Host.Aim(ring);
            Host.Fire();
        }
    }
}
