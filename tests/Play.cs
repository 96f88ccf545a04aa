using System;
using System.Globalization;
using System.IO;
using Xunit;

// The engine stand-in is static: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game played through the host, on prefs of its own in a temporary file.</summary>
public sealed class Play : IDisposable
{
    private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "petclicker-test-" + Guid.NewGuid() + ".json");

    public Play(string prefs = null)
    {
        if (prefs != null)
        {
            File.WriteAllText(prefsFile, prefs);
        }
        Restart();
    }

    public Game Game { get; private set; }

    public string Screen { get; private set; }

    public Player Player => Game.Main.player;

    /// <summary>The running game quits (saving what Unity saves) and a new one starts on the same prefs.</summary>
    public Play Restart()
    {
        Game = new Game(prefsFile);
        Screen = Game.Describe();
        return this;
    }

    public string Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Screen = Game.Run(command);
        }
        return Screen;
    }

    public string Repeat(int times, string command)
    {
        for (int i = 0; i < times; i++)
        {
            Do(command);
        }
        return Screen;
    }

    public void Dispose()
    {
        Game.End();
        File.Delete(prefsFile);
    }

    /// <summary>A saved game: int prefs and string prefs as JSON members.</summary>
    public static string Prefs(string ints, string strings = "")
    {
        return "{\"int\":{\"PREFS_STORY_FIRST_TIME\":1" + (ints == "" ? "" : "," + ints) + "},\"float\":{},\"string\":{" + strings + "}}";
    }

    /// <summary>A time as the game writes it into the prefs.</summary>
    public static string Ago(TimeSpan span)
    {
        return (DateTime.Now - span).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>The bonus's day, as the game writes it: a date at midnight.</summary>
    public static string DaysAgo(int days)
    {
        return DateTime.Today.AddDays(-days).ToString(CultureInfo.InvariantCulture);
    }
}
