/*
 * Drives a 2D character. Each physics step it checks for ground with a small circle overlap, feeds
 * the animator, sets horizontal velocity from input and flips to face the move direction. Update
 * starts a jump with an upward force, but only while the last physics step found ground. Touching
 * an enemy or spike sends the character back to its Start position. Touching a roof toggles the
 * roof flag and turns that roof into a trigger until the character leaves it.
 */
using UnityEngine;


public class movement : MonoBehaviour {

	private Vector2 pos;
	private bool polarity;
	private bool shift;
	private bool shrink;
	private bool dimensionShift;
	private bool mini;
	public bool isJumping;
	private float count;
	public Animator anim;
	public bool roof;
	public bool ground;
	private bool touchingWallFront;
	private bool touchingWallBack;

	private bool grounded;
	public Transform groundCheck;
	public LayerMask whatIsGround;
	
	private Vector2 speed;
 
	public float maxSpeed = 10f;
	public float jumpforce = 700f;
	public bool facingRight = true;
	public bool facingUp = true;
	private float groundRadius = 0.2f;


	// Use this for initialization
	void Start () {
		// Spawn point restored on every reset after a hit.
		pos = transform.position;
	}
	
	void FixedUpdate () 
	{
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		anim.SetBool ("Ground", grounded);
		anim.SetFloat ("vSpeed", rigidbody2D.velocity.y);

		float move = Input.GetAxis ("Horizontal");

		anim.SetFloat ("Speed", Mathf.Abs (move));

		rigidbody2D.velocity = new Vector2(move*maxSpeed, rigidbody2D.velocity.y);
	 
		speed = rigidbody2D.velocity;

		// Flip(0) mirrors only x; passing 1 also mirrors y and toggles facingUp.
		if (move > 0 && !facingRight || move < 0 && facingRight)
			Flip (0);


	}

	void Update () 
	{
		if (grounded && Input.GetKeyDown (KeyCode.Space)) 
		{
			isJumping = true;
			// Cleared at once so the animator switches before the next ground check.
			anim.SetBool ("Ground", false);
			rigidbody2D.AddForce(new Vector2(0, jumpforce));
		}
	}

	public void Flip (int dir)
	{
		facingRight = !facingRight; 

		Vector3 theScale = transform.localScale;

		if(dir == 1)
		{
			facingUp = !facingUp;
			theScale.x = theScale.x * -1;
			theScale.y = theScale.y * -1;
		} else 
		{
			theScale.x = theScale.x * -1;
		}



		transform.localScale = theScale;
	}

	void OnCollisionEnter2D(Collision2D hit)
	{
		if(hit.gameObject.tag == "Enemy" || hit.gameObject.tag == "Spike")
		{
			transform.position = pos;
			roof = !roof;
		} 
		else if(hit.gameObject.tag == "Spike_Fall")
		{
			transform.position = pos;
			Destroy(hit.gameObject);
		}
		else if(hit.gameObject.tag == "Ground")
		{
			isJumping = false;
		} else if(hit.gameObject.tag == "Roof")
		{
			roof = !roof;
			// As a trigger the roof can be passed through; OnTriggerExit2D makes it solid again.
			hit.gameObject.collider2D.isTrigger = true;
		}

		if(hit.gameObject.tag == "Ground")
		{
			ground = true;
		}
	}

	void OnTriggerExit2D(Collider2D exit)
	{
		if(exit.gameObject.tag == "Roof")
		{
			exit.gameObject.collider2D.isTrigger = false;
		}
	}


}
