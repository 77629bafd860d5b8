/*
 * Keeps the furthest device activation step in PlayerPrefs and logs each new one. With 3 stored,
 * step 2 is ignored and step 5 is saved.
 */
using UnityEngine;

public static class GameStatics
{
    private const string StepKey = "DeviceActivationStep";

    public static void DeviceActivationMonitor(int step)
    {
        int reached = PlayerPrefs.GetInt(StepKey, 0);
        if (step <= reached)
        {
            return;
        }
        PlayerPrefs.SetInt(StepKey, step);
        PlayerPrefs.Save();
        LogModule.DebugLog("DeviceActivation step " + step);
    }
}
