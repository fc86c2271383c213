// Stand-in for the device's vibration plug-in: there is no device here, so it prints the vibration.
using UnityEngine;

public static class Vibration {
    public static void Vibrate(long milliseconds) {
        Debug.Log($"device vibrates {milliseconds} ms");
    }
}
