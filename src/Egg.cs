using UnityEngine;

/// <summary>
/// The hatch effect on the egg-destroy object. Main switches this object on when the egg's level
/// ends; the whole egg then leaves the screen while the shell plays its hatch animation.
/// </summary>
public class Egg : MonoBehaviour
{
    public void StartAnimation()
    {
        GetComponent<Animation>().Play();

        GameObject.Find(MainPrefs.EGG).SetActive(false);
    }
}
