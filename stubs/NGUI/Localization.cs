// Stand-in for NGUI's Localization: the game's table (embedded resource "Localization.csv": KEY,Lang1,Lang2,...), by language.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Localization
{
    private static Dictionary<string, string[]> table;
    private static string[] languages;
    private static int column = -1;

    /// <summary>The header's language names, or null when there is no table.</summary>
    public static string[] knownLanguages
    {
        get
        {
            Load();
            return languages;
        }
    }

    /// <summary>
    /// The current language: at first the one saved in PlayerPrefs "Language", else the table's first.
    /// Setting a known name switches the table and saves it; an unknown name is ignored.
    /// </summary>
    public static string language
    {
        get
        {
            Load();
            return column < 0 ? null : languages[column];
        }
        set
        {
            Load();
            int i = languages == null ? -1 : System.Array.IndexOf(languages, value);
            if (i >= 0)
            {
                column = i;
                PlayerPrefs.SetString("Language", value);
            }
        }
    }

    /// <summary>The current language's text for key; the key itself when the key, the text or the table is missing.</summary>
    public static string Get(string key)
    {
        Load();
        string[] row;
        if (column >= 0 && key != null && table.TryGetValue(key, out row) && column < row.Length && row[column] != "")
        {
            return row[column];
        }
        return key;
    }

    private static void Load()
    {
        if (table != null)
        {
            return;
        }
        table = new Dictionary<string, string[]>();
        Stream stream = typeof(Localization).Assembly.GetManifestResourceStream("Localization.csv");
        if (stream == null)
        {
            return;
        }
        List<List<string>> rows;
        using (StreamReader reader = new StreamReader(stream))
        {
            rows = reader.ReadToEnd().Split('\n').Select(line => new List<string>(line.Split(','))).ToList();
        }
        if (rows.Count == 0 || rows[0].Count < 2)
        {
            return;
        }
        languages = rows[0].GetRange(1, rows[0].Count - 1).ToArray();
        for (int r = 1; r < rows.Count; r++)
        {
            if (rows[r][0] != "")
            {
                table[rows[r][0]] = rows[r].GetRange(1, rows[r].Count - 1).ToArray();
            }
        }
        column = System.Math.Max(0, System.Array.IndexOf(languages, PlayerPrefs.GetString("Language", languages[0])));
    }
}
