using System;
using System.Globalization;

/// <summary>
/// Number formats for chip amounts, and random numbers.
/// </summary>
public static class NumberUtil
{
    private static readonly string[] units = { "", "K", "M", "B", "T" };

    /// <summary>
    /// Thousands separators: "1234567" gives "1,234,567".
    /// </summary>
    public static string formatAddDou(string number)
    {
        return long.Parse(number).ToString("#,0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// An amount of at most maxDigits digits with separators; a longer one is cut by thousands with
    /// K, M, B or T so that it fits: ("1234567", 5) gives "1234K". maxDigits 0 never cuts.
    /// </summary>
    public static string formatLongNumber(string number, int maxDigits)
    {
        long value = long.Parse(number);
        long abs = Math.Abs(value);
        if (maxDigits <= 0 || abs.ToString().Length <= maxDigits)
            return value.ToString("#,0", CultureInfo.InvariantCulture);
        int unit = 0;
        while (abs.ToString().Length >= maxDigits && unit < units.Length - 1)
        {
            abs /= 1000;
            unit++;
        }
        return (value < 0 ? "-" : "") + abs + units[unit];
    }

    /// <summary>
    /// A random whole number from min to max, both included.
    /// </summary>
    public static int randomInt(int min, int max)
    {
        return UnityEngine.Random.Range(min, max + 1);
    }
}
