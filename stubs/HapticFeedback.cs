// Stand-in for the device's haptic feedback: no device here, so each vibration is written to the log.
public static class HapticFeedback
{
    public enum ImpactStyle
    {
        Light,
        Medium
    }

    public static void ImpactVibrate(ImpactStyle style)
    {
        UnityEngine.Debug.Log("Vibration: " + style);
    }
}
