using UnityEngine;

/// <summary>
/// iOS local notifications component on the ads object. Main only fetches it; nothing calls a
/// member of it.
/// </summary>
public class iOSLocalNotification : MonoBehaviour
{
}
