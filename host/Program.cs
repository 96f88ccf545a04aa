using System;

/// <summary>
/// The start: a new or saved game on the prefs file (the first argument, else prefs.json here),
/// played by one command a line from standard input; the end of input quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var game = new Game(args.Length > 0 ? args[0] : "prefs.json");
        Console.Write(game.Describe());
        string line;
        while (!game.Ended && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            Console.Write(game.Run(line));
        }
        game.End();
    }
}
