using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Game state is static, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the start's own scene, as a new process would, and plays commands.
/// </summary>
public static class Game
{
    static readonly Dictionary<FieldInfo, object> fresh = new Dictionary<FieldInfo, object>();
    public static string Folder;

    static Game()
    {
        foreach (FieldInfo field in typeof(GameInformation).GetFields(BindingFlags.Static | BindingFlags.Public))
        {
            if (!field.IsLiteral)
                fresh[field] = field.GetValue(null);
        }
    }

    /// <summary>
    /// A new start: the static state as a new process has it, with a new save folder unless it
    /// goes on from the last one.
    /// </summary>
    public static void Start(int seed = 1, bool goOn = false)
    {
        foreach (KeyValuePair<FieldInfo, object> pair in fresh)
            pair.Key.SetValue(null, pair.Value);
        if (!goOn)
            Folder = Directory.CreateTempSubdirectory("pcroom").FullName;
        UnityEngine.Random.InitState(seed);
        SceneBuilder.Build(Folder);
        EngineLoop.Step();
    }

    public static T Get<T>() where T : Component
    {
        return (T)EngineLoop.FindAll(typeof(T))[0];
    }

    public static List<T> All<T>() where T : Component
    {
        return EngineLoop.FindAll(typeof(T)).ConvertAll(c => (T)c);
    }

    /// <summary>
    /// Plays the lines as a player who presses only what the screen shows; returns what the start
    /// printed.
    /// </summary>
    public static string Play(params string[] lines)
    {
        string output = Try(lines);
        Assert.DoesNotContain("\n? ", "\n" + output);
        return output;
    }

    /// <summary>
    /// Plays the lines as a player types them; returns what the start printed. No script may have
    /// thrown meanwhile.
    /// </summary>
    public static string Try(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in lines)
                Program.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Empty(EngineLoop.Errors);
        return output.ToString();
    }

    /// <summary>
    /// Lets game time pass, a step at a time, until the condition holds, at most the given seconds.
    /// </summary>
    public static bool WaitFor(Func<bool> condition, int seconds, float step = 1)
    {
        for (float waited = 0; waited < seconds && !condition(); waited += step)
            Play("wait " + step.ToString(System.Globalization.CultureInfo.InvariantCulture));
        return condition();
    }

    public static string Info
    {
        get { return Get<InfoMessage>().InfoText.text; }
    }

    public static int Money
    {
        get { return (GameInformation.isMoneyMinus ? -1 : 1) * int.Parse(GameInformation.Money); }
    }
}
