// The start: Unity's part for the scripts in src/, on the stand-in in stubs/. It builds the menu,
// gazes at the jeep tour button (or, with the argument walk, the walk tour button) until a level is
// asked for, then builds the tour and runs it, printing a line a second of what a player would see
// and hear.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string button = args.Length > 0 && args[0] == "walk" ? "Walk_tour_Menu" : "Jeep_tour_Menu";
        Scenes.Menu();
        Scenes.Gaze(button);
        Console.WriteLine("Menu: gazing at " + button);
        while (Host.sceneAsked == null && Host.time < 10.0)
            Second(() => "menu");
        if (Host.sceneAsked == null)
            return;
        Console.WriteLine("Tour (Mod " + PlayerPrefs.GetInt("Mod") + ", Mission " + PlayerPrefs.GetInt("Mission") + ")");
        Host.Clear();
        Scenes.Tour();
        waypoint_player player = GameObject.FindWithTag("Player").GetComponent<waypoint_player>();
        for (int second = 0; second < 30; second++)
            Second(() => player.name + " at " + player.transform.position + (player.paused ? " paused" : ""));
        foreach (string animal in new[] { "Gazelle", "ZEBRA", "BEAR", "STANDARD_WOLF", "ELEPHANT", "FOX" })
            Console.WriteLine(animal + " ends at " + GameObject.Find(animal).transform.position);
    }

    // Runs a second of frames and prints the state and what happened in it, each thing once.
    private static void Second(Func<string> state)
    {
        int from = Host.log.Count;
        Host.Run(1f);
        Console.WriteLine(string.Format("{0,4:F0}s {1}: {2}", Host.time, state(), string.Join("; ", Host.log.Skip(from).Distinct())));
    }
}
