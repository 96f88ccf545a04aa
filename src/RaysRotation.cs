/*
 * Spins its object around the negative z axis at 40 degrees per second.
 */
using UnityEngine;

public class RaysRotation : MonoBehaviour
{

    private const float speed = 40f;

    void Update()
    {
        transform.Rotate(Vector3.back * Time.deltaTime * speed);
    }
}
