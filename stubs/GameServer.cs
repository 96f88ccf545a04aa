// Stand-in for the game's purchase server (the pet_clicker pages behind WWW), which can't be had
// here: it keeps, per e-mail, the coins, diamonds and items that the pet_ins_* pages record and
// how many times the purchases were restored, in memory for as long as the program runs.
using System;
using System.Collections.Generic;
using System.Linq;

public class GameServer
{
    public static readonly string ADDRESS = "http://game-server.example/pet_clicker/";

    private static readonly string NEW_RECORD = "1 record added";

    /// <summary>The items in the order pet_s_version_2 answers them, after coins, diamonds and restores.</summary>
    private static readonly string[] ITEMS = { "rhino", "fox", "tiger", "skunk", "lion", "crocodile", "bull", "x2_click_forever", "3000_box_clicks", "x2coins", "x2diamonds" };

    private class Record
    {
        public int coins, diamonds;
        public readonly HashSet<string> items = new HashSet<string>();
    }

    private readonly Dictionary<string, Record> records = new Dictionary<string, Record>();
    private readonly Dictionary<string, int> restores = new Dictionary<string, int>();

    public string Answer(string url)
    {
        var uri = new Uri(url);
        var page = uri.AbsolutePath.Substring(uri.AbsolutePath.LastIndexOf('/') + 1).Replace(".php", "");
        var query = uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)
            .Select(p => p.Split('=', 2))
            .ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "");
        query.TryGetValue("email", out var email);
        if (string.IsNullOrEmpty(email))
        {
            return "no email";
        }

        if (page == "pet_s_version_2")
        {
            if (!records.TryGetValue(email, out var found))
            {
                return "0 results";
            }
            restores.TryGetValue(email, out var times);
            var figures = new List<int> { found.coins, found.diamonds, times };
            figures.AddRange(ITEMS.Select(item => found.items.Contains(item) ? 1 : 0));
            return string.Join(",", figures);
        }
        if (page == "pet_ins_times")
        {
            restores.TryGetValue(email, out var times);
            restores[email] = times + 1;
            return NEW_RECORD;
        }
        var item = page.StartsWith("pet_ins_") ? page.Substring("pet_ins_".Length) : "";
        if (item != "cns" && item != "dmnds" && !ITEMS.Contains(item))
        {
            return "unknown page";
        }

        if (!records.TryGetValue(email, out var record))
        {
            records[email] = record = new Record();
        }
        if (item == "cns")
        {
            record.coins += int.Parse(query["coins"]);
        }
        else if (item == "dmnds")
        {
            record.diamonds += int.Parse(query["diamonds"]);
        }
        else
        {
            record.items.Add(item);
        }
        return NEW_RECORD;
    }
}
