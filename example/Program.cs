using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game at the splash scene and reads commands, one a line, from standard input. The
/// PlayerPrefs are kept in playerprefs.txt, or in the file named by the first argument.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string prefsPath = args.Length > 0 ? args[0] : "playerprefs.txt";
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        if (File.Exists(prefsPath))
        {
            foreach (string[] pref in File.ReadAllLines(prefsPath).Select(line => line.Split('=')).Where(pref => pref.Length == 2))
            {
                PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
            }
        }
        EngineHost.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Run(line))
        {
        }
        File.WriteAllLines(prefsPath, PlayerPrefs.All.Select(pref => pref.Key + "=" + pref.Value));
    }
}
