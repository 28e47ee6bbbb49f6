using System;
using UnityEngine;

/// <summary>
/// Same ground check as ISGrounded, but it always writes InAir2, with 1 meaning airborne.
/// </summary>
public class ISGrounded2 : MonoBehaviour
{
	//Boolean for grounded objects
	private bool isGrounded;
	//Child Transform for position and checking of grounds
	public Transform GroundCheck1;
	
	//LayerMask for layering grounds
	public LayerMask ground_layers;
	//value for grounded objects
	public float value;
	void Start ()
	{
		// Starts as grounded, so readers see 0 before the first physics step runs.
		PlayerPrefs.SetInt ("InAir2", 0);
	}
	
	//Check if Object is touching ground..
	void FixedUpdate ()
	{			
		if (Physics2D.OverlapCircle (GroundCheck1.position, value, ground_layers)) {
			isGrounded = true;
			PlayerPrefs.SetInt ("InAir2", 0);
		} else {
			isGrounded = false;
			PlayerPrefs.SetInt ("InAir2", 1);
		}
	}
}
