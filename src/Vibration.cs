using UnityEngine;

public static class Vibration
{
    /// <summary>
    /// Asks the device to vibrate, unless the menu's Vibration toggle turned it off.
    /// </summary>
    public static void Vibrate(long milliseconds)
    {
        if (PlayerPrefs.GetInt("Vibration", 1) == 1)
            Handheld.Vibrate();
    }
}
