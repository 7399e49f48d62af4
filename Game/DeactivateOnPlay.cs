/*
 * Hides its own GameObject when this component first starts running.
 */
using UnityEngine;

public class DeactivateOnPlay : MonoBehaviour
{
	private void Start ()
	{
		gameObject.SetActive (false);
	}
}
