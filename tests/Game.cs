/*
 * Lets each test start the game from its first state, drive it and look at the result. Reset saves
 * every writable static field the first time it runs and writes those values back on every later
 * call. It also gives the run a data folder and captures console output. Start calls Reset and
 * then starts a Host. Score, Find, SavePath and MoveSaveTime read the running game or change its
 * save file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new run of the game, as a new process would: the game's and the stand-ins' statics at their first values.
static class Game
{
    static StringWriter _output;

    public static string Output
    {
        get { return _output.ToString(); }
    }

    // Every static field's value as the first test found it; a collection starts empty again.
    static Dictionary<FieldInfo, object> _firstValues;

    public static void Reset(string dataPath = null)
    {
        // `??=` takes this snapshot only once, on the first Reset. It covers the non-generic types
        // in the assemblies holding GameModel and Player. Readonly and const fields are skipped
        // because they cannot be written back.
        _firstValues ??= typeof(GameModel).Assembly.GetTypes().Concat(typeof(Player).Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsInitOnly && !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));
        foreach (KeyValuePair<FieldInfo, object> first in _firstValues)
            first.Key.SetValue(null, first.Value is ICollection ? Activator.CreateInstance(first.Value.GetType()) : first.Value);
        // A new temporary folder is used unless the caller passes one. Passing the previous run's
        // folder lets a test load the save it left there.
        Application.persistentDataPath = dataPath ?? Directory.CreateTempSubdirectory().FullName;
        _output = new StringWriter();
        Console.SetOut(_output);
    }

    public static Host Start(bool bot = false, string dataPath = null)
    {
        Reset(dataPath);
        var host = new Host(bot);
        host.Start();
        return host;
    }

    public static string Score
    {
        get { return GameModel.Model.Score.ToString(); }
    }

    /// <summary>
    /// This takes the first scene object with that name. First throws if no object has it.
    /// </summary>
    public static T Find<T>(string name)
    {
        return Player.Scene().First(g => g.name == name).GetComponent<T>();
    }

    public static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.xml"); }
    }

    /// <summary>
    /// Moving SaveTime makes a later load count that much time as spent away. The new time is
    /// written in UTC.
    /// </summary>
    public static void MoveSaveTime(TimeSpan by)
    {
        XDocument save = XDocument.Load(SavePath);
        XElement time = save.Root.Element("SaveTime");
        time.Value = XmlConvert.ToString(DateTime.Parse(time.Value).ToUniversalTime() + by, XmlDateTimeSerializationMode.Utc);
        save.Save(SavePath);
    }
}
