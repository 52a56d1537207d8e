using System.Globalization;
using UnityEngine;

/// <summary>
/// Helpers shared by the tables.
/// </summary>
public class Joker2XUtils
{
    /// <summary>
    /// Chips with thousands separators: 1500000 gives "1,500,000".
    /// </summary>
    public static string FormatChip(long chip)
    {
        return chip.ToString("#,0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Images come from the photo server, which this build does not reach: the target keeps its
    /// blank art.
    /// </summary>
    public static void LoadImage(GameObject target, string url, bool isAvatar)
    {
        Debug.Log("image " + url + " for " + target.name);
    }
}

namespace BlackJack
{
    public static class ChipExtensions
    {
        public static string FormatChip(this int chip)
        {
            return Joker2XUtils.FormatChip(chip);
        }
    }
}
