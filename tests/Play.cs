using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts a scene through the example's own scene code and drives it with the example's commands.
/// </summary>
static class Play
{
    /// <summary>
    /// A fresh start in scene (0 splash, 1 level, 2 shop) with PlayerPrefs given as "key=value ..."
    /// and Random seeded; the scene's Start calls run in a first frame.
    /// </summary>
    public static void Start(int scene, string prefs = "", int seed = 1)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        foreach (string[] pref in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(pref => pref.Split('=')))
        {
            PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
        }
        UnityEngine.Random.InitState(seed);
        EngineHost.LoadScene(scene);
        Run("wait " + 1 / 60f);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    public static string Run(params string[] commands)
    {
        return Output(() => Array.ForEach(commands, command => Commands.Run(command)));
    }

    /// <summary>
    /// What the call printed.
    /// </summary>
    public static string Output(Action call)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            call();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static T Find<T>() where T : Component
    {
        return EngineHost.SceneObjects.Select(gameObject => gameObject.GetComponent<T>()).FirstOrDefault(found => found != null);
    }

    public static GameObject[] Named(string name)
    {
        return EngineHost.SceneObjects.Where(gameObject => gameObject.name == name).ToArray();
    }

    public static string Text(string name)
    {
        return Named(name)[0].GetComponent<Text>().text;
    }

    public static string State(string name)
    {
        return Named(name)[0].GetComponent<Animator>().state;
    }

    public static GameObject Car => GameObject.FindGameObjectWithTag("car");

    /// <summary>
    /// Puts a copy of the level's prefab (the road's traffic, coin or petrol) at the place given.
    /// </summary>
    public static GameObject Spawn(Func<Initiatorscript, GameObject> prefab, float x, float z)
    {
        return (GameObject)UnityEngine.Object.Instantiate(prefab(Find<Initiatorscript>()), new Vector3(x, 0.28f, z), Quaternion.identity);
    }
}
