using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    // dotnet run --project example [-- --bot] [--data <folder>]: the game, played a typed line at a time (see README).
    public static void Main(string[] args)
    {
        int data = Array.IndexOf(args, "--data");
        if (data >= 0)
            Application.persistentDataPath = args[data + 1];
        var host = new Host(args.Contains("--bot"));
        Console.WriteLine(Host.Commands);
        Console.Write(host.Start());
        string line;
        while (!host.Closed && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            Console.Write(host.Do(line));
        }
        host.Quit();
        if (host.Boat.ActivateBoat)
            Console.WriteLine("bot: " + host.Boat.Count + " upgrades bought, resultScore " + host.Boat.resultScore + ", resultSpent " + host.Boat.resultSpent);
    }
}
