/*
 * Leapfrogs background tiles: when the player enters this trigger, the tile pair on the side the
 * player faces trades places, using positions cached every physics step.
 */
using UnityEngine;

public class BG_mov : MonoBehaviour {

	public player_mov player;
	public GameObject tile1;
	public GameObject tile2;
	public GameObject tile3;
	public GameObject tile4;
	private Vector3 pos1;
	private Vector3 pos2;
	private Vector3 pos3;
	private Vector3 pos4;
	
	void FixedUpdate () 
	{
		pos1 = tile1.transform.position;
		pos2 = tile2.transform.position;
		pos3 = tile3.transform.position;
		pos4 = tile4.transform.position;
	}
	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Player") 
		{
			// Facing right swaps tiles 1 and 2; facing left swaps tiles 3 and 4.
			if(player.facingRight)
			{
				tile1.transform.position = pos2;
				tile2.transform.position = pos1;
			}
			if(!player.facingRight)
			{
				tile3.transform.position = pos4;
				tile4.transform.position = pos3;
			}
		}
	}
}
