// The start: does Unity's part for a player. Reads one input line at a time (click NAME, hold NAME,
// release NAME, key escape, wait SECONDS, quit) and prints the screen after each.
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads options for the save folder, offline mode and first scene, starts the host with a new
/// random seed, then runs one command per input line until input ends, "quit" arrives or the game
/// asks to quit. After each recognised command the screen is printed, followed by any new engine
/// errors. Blank lines and unknown commands print no screen.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string data = Path.Combine(AppContext.BaseDirectory, "save"), scene = "Splash";
        bool offline = false;
        for (int i = 0; i < args.Length; i++)
        {
            // "--data" and "--scene" take the next argument as their value and step past it.
            if (args[i] == "--data") data = args[++i];
            else if (args[i] == "--offline") offline = true;
            else if (args[i] == "--scene") scene = args[++i];
        }
        Host.Start(data, offline, scene, System.Random.Shared.Next());
        int errors = 0;
        Show(ref errors);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps a name with spaces whole: "click Play Button"
            // gives "Play Button".
            var parts = line.Trim().Split(' ', 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            bool ok = true;
            switch (parts[0])
            {
                case "click": ok = Host.Click(arg); break;
                case "hold": ok = Host.Hold(arg); break;
                case "release": ok = Host.Release(arg); break;
                case "key": Host.Key(arg); break;
                case "wait": Host.Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "quit": return;
                case "": continue;
                default: Console.WriteLine("? click NAME | hold NAME | release NAME | key escape | wait SECONDS | quit"); continue;
            }
            // Key and wait leave ok true, so only click, hold and release report a missing name.
            if (!ok) Console.WriteLine("(nothing named " + arg + " is shown)");
            Show(ref errors);
        }
    }

    static void Show(ref int errors)
    {
        Console.Write(Host.Screen());
        // errors counts the messages already printed, so with 2 printed and 3 now logged, only the
        // third is shown, cut to its first line.
        foreach (var e in Engine.Errors.Skip(errors)) Console.Error.WriteLine("! " + e.Split('\n')[0]);
        errors = Engine.Errors.Count;
    }
}
