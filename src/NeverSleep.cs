using UnityEngine;

/// <summary>
/// Keeps the device screen on for as long as this component's object exists in the scene.
/// </summary>
public class NeverSleep : MonoBehaviour
{
    /// <summary>
    /// Runs once, when the object first becomes active.
    /// </summary>
    void Start()
    {
        //Do not let the device sleep while playing the game
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

}
