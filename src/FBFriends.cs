using UnityEngine;

/// <summary>
/// Facebook friends component on the main camera. Main only fetches it; nothing calls a member of it.
/// </summary>
public class FBFriends : MonoBehaviour
{
}
