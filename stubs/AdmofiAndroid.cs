// Stand-in for the Admofi ads plug-in: a requested placement counts as loaded, and showing one
// prints that the ad was shown, or that none was loaded for that id.
using System;
using System.Collections.Generic;

public static class AdmofiAndroid
{
    static readonly HashSet<string> loaded = new HashSet<string>();

    /// <summary>
    /// Nothing loaded: a fresh install.
    /// </summary>
    public static void Reset()
    {
        loaded.Clear();
    }

    public static void requestInterstitalAd(string id)
    {
        loaded.Add(id);
        Console.WriteLine("ad requested: " + id);
    }

    public static void showInterstitalAd(string id)
    {
        Console.WriteLine(loaded.Contains(id) ? "ad shown: " + id : "ad not loaded: " + id);
    }
}
