/*
 * Drives the 3D player from horizontal input and the space key, sharing jump state through
 * world_globalvars. Each physics step a sphere check at groundCheck sets grounded and refills
 * jumpCount: two with double jump, one without. Update spends one count per jump. Turning around
 * mirrors the model on z and closes the shop.
 */
using UnityEngine;

public class player_mov : MonoBehaviour {

	public float maxSpeed;
	public float jumpSpeed;
	private bool isJumping;
	public Animator anim;
	public LayerMask whatIsGround;
	public Transform groundCheck;
	public bool grounded;
	private Vector3 speed;

	public bool facingRight = true;
	private float groundRadius = 0.2f;

	void FixedUpdate ()
	{
		grounded = Physics.CheckSphere(groundCheck.position, groundRadius, whatIsGround);

		if (grounded) 
		{
			if (world_globalvars.doubleJump == true) 
			{
				world_globalvars.jumpCount = 2;
			} 
			else
			{
				world_globalvars.jumpCount = 1;
			}
		}

		float move = Input.GetAxis ("Horizontal");
	
		anim.SetFloat ("speed", Mathf.Abs (move));

		rigidbody.velocity = new Vector3 (move*maxSpeed, rigidbody.velocity.y, rigidbody.velocity.z);
	 
		speed = rigidbody.velocity;

		if (move > 0 && !facingRight || move < 0 && facingRight)
		{
			Flip();
			world_globalvars.shop = false;
		}
	}

	void Update () 
	{
		// A grounded press always jumps; in the air a press needs double jump and a count above
		// zero, e.g. from 2 a ground jump leaves 1, then an air jump leaves 0.
		if ((grounded && Input.GetKeyDown (KeyCode.Space)) || (Input.GetKeyDown (KeyCode.Space) && world_globalvars.doubleJump == true && world_globalvars.jumpCount >0)) 
		{
			isJumping = true;
			world_globalvars.jumpCount--;
			rigidbody.AddForce(new Vector3(0f, jumpSpeed));
		}

		// Exactly 26 coins unlocks double jump.
		if (world_globalvars.coinAmount == 26) 
		{
			world_globalvars.doubleJump = true;
			if(grounded)
			{
				world_globalvars.jumpCount = 2;
			}
		}
	}

	void Flip ()
	{
		Debug.Log ("flip flop");

		facingRight = !facingRight;

		Vector3 scale = transform.localScale;

		if (facingRight) {
			scale.z = scale.z * -1;
		} else if (!facingRight) {
			scale.z = scale.z * -1;
		}

		transform.localScale = scale;
	}

	void OnGUI () 
	{
		GUI.Label (new Rect (0, 0, 100, 50), "Coins:" + world_globalvars.coinAmount);
	}
}
