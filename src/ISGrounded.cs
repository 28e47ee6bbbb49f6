using System;
using UnityEngine;

/// <summary>
/// Publishes grounded state each physics step. The key is InAir for ordinary tyres and InAir3 when
/// thirdTyre is set, and 1 means airborne.
/// </summary>
public class ISGrounded : MonoBehaviour
{
	//Boolean for grounded objects
	private bool isGrounded;
	//Child Transform for position and checking of grounds
	public Transform GroundCheck1;

	//LayerMask for layering grounds
	public LayerMask ground_layers;
	//value for grounded objects
	public float value;
	public bool thirdTyre;
	void Start ()
	{
		PlayerPrefs.SetInt ("InAir", 0);
		PlayerPrefs.SetInt ("InAir3", 0);
	}

	//Check if Object is touching ground..
	void FixedUpdate ()
	{			
		// value is the overlap radius around GroundCheck1. Only colliders in ground_layers count.
		if (Physics2D.OverlapCircle (GroundCheck1.position, value, ground_layers)) {
			isGrounded = true;
			if (!thirdTyre) {
				// Several instances without thirdTyre share this key, so the last one to run in a
				// step decides it.
				PlayerPrefs.SetInt ("InAir", 0);
			} else if (thirdTyre) {
				PlayerPrefs.SetInt ("InAir3", 0);
			}
		} else {
			isGrounded = false;
			if (!thirdTyre) {
				PlayerPrefs.SetInt ("InAir", 1);
			} else if (thirdTyre) {
				PlayerPrefs.SetInt ("InAir3", 1);
			}
		}
	}
}
