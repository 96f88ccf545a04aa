/*
 * Spins its object at a constant 400 degrees per second around the negative Z axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingRotation : MonoBehaviour
{
	private const float speed = 400f;

	private void Update ()
	{
		transform.Rotate(Vector3.back * Time.deltaTime * speed); 
	}
}
