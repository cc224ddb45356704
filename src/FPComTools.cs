using System.Text.RegularExpressions;

/// <summary>
/// Checks of what the player types into the panels.
/// </summary>
public static class FPComTools
{
    /// <summary>
    /// True for a whole number of digits only, as an amount of chips is typed.
    /// </summary>
    public static bool IsNumber(string text)
    {
        return Regex.IsMatch(text, "^[0-9]+$");
    }
}
