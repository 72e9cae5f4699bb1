/*
 * Handles the 3D player's contacts. Bunnies or the border zero the coins and reload the level, a
 * plant or chest opens the loss or win menu, the shopkeeper opens the shop, and coins are counted
 * and destroyed.
 */
using UnityEngine;

public class player_collision : MonoBehaviour {

	public world_Menu menu;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnCollisionEnter (Collision hit)
	{
		if (hit.gameObject.tag == "Bunnies" || hit.gameObject.tag == "Border")
		{
			world_globalvars.coinAmount = 0;
			Application.LoadLevel(Application.loadedLevel);
		} 
		else if (hit.gameObject.tag == "Plant") 
		{
			menu.lossMenu = true;
		}
		else if (hit.gameObject.tag == "Chest") 
		{
			menu.winMenu = true;
		}
	}

	void OnTriggerEnter (Collider hit)
	{
		if (hit.gameObject.tag == "Shopkeeper")
		{
			world_globalvars.shop = true;
		}
		else if (hit.gameObject.tag == "Coins")
		{
			world_globalvars.coinAmount++;
			Debug.Log(world_globalvars.coinAmount);
			Destroy(hit.gameObject);
		}
	}
}
