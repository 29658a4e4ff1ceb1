using UnityEngine;

/// <summary>
/// The AI car: the waypoints it drives, its respawn and reversing counters, and the flags that its
/// sensors set.
/// </summary>
public class AICarScript : MonoBehaviour
{
    public Transform[] path;
    public int currentPathObj;
    public float respawnCounter;
    public float deadlockcounter;
    public float reverCounter;
    public bool reversing;

    public bool isBreakFront, isfrontSTRTsensor, isfrontSTLtsensor, isfrontstRTANsensor, isfrontstLFANsensor, isrightside, isLestside, isFrontMidSensor;
}
