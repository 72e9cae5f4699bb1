/*
 * Moves an enemy along x at a signed constant speed, and on hitting an object tagged Trigger
 * negates that speed and mirrors the model on z.
 */
using UnityEngine;

public class enemies_movement : MonoBehaviour 
{
	public float maxSpeed;
	public bool right = true;

	void FixedUpdate () 
	{

		// Keeps y and z velocity, so gravity still acts.
		rigidbody.velocity = new Vector3(maxSpeed, rigidbody.velocity.y, rigidbody.velocity.z);
	}

	void OnCollisionEnter(Collision hit)
	{ 
		if (hit.gameObject.tag == "Trigger")
		{ 
			if( right )
			{
				maxSpeed *= -1;
			}
			else if( !right )
			{
				maxSpeed *= -1;
			}
			Flip ();
		} 
	}
			
	void Flip () 
	{ 
		right = !right; 

		Vector3 scale = transform.localScale;

		if (right) {
			scale.z = scale.z * -1;
		} else if (!right) {
			scale.z = scale.z * -1;
		}

		transform.localScale = scale;

	} 

}
