using UnityEngine;

/// <summary>
/// The play scene's manager: the race counts down only once the level has started.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager StaticInstance;
    // Set when the player leaves the play scene for the menu, so the menu can open the level page.
    public static bool isFromPlayMenu;
    public bool isReadytoGo;

    void Awake()
    {
        StaticInstance = this;
    }

    void Start()
    {
        isReadytoGo = true;
    }
}
