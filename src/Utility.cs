using UnityEngine;

/// <summary>
/// Formats seconds as MM:SS:mmm, zero-padded; e.g. 75.25 gives 01:15:250.
/// </summary>
public static class Utility
{
    public static string TimeToString(float Time)
    {
        // Minutes are not capped, so an hour shows as 60.
        int minutes = (int)(Time / 60.0f);
        int seconds = (int)(Time % 60.0f);
        int miliseconds = (int)((Time - (int)Time) * 1000);

        string text = "";

        if (minutes < 10)
            text += "0";
        text += minutes + ":";

        if (seconds < 10)
            text += "0";
        text += seconds + ":";

        // Pads milliseconds to three digits, so 7 becomes 007.
        if (miliseconds < 100)
        {
            text += "0";
            if (miliseconds < 10)
            {
                text += "0";
            }
        }

        text += miliseconds;

        return text;
    }
}
