/*
 * Swaps the player's outfit pieces for dark or light variants when the shop asks. Each change
 * builds the chosen prefab at the old piece's position under the same parent, then destroys the
 * old piece. The new piece is stored, so a later change replaces whatever is worn now.
 */
using UnityEngine;

public class player_visualchange : MonoBehaviour 
{
	public GameObject hair;
	public GameObject cloth;
	public GameObject lolipop;
	public GameObject boots;

	public GameObject darkHair;
	public GameObject darkCloth;
	public GameObject darkLolipop;
	public GameObject darkBoots;

	public GameObject lightHair;
	public GameObject lightCloth;
	public GameObject lightLolipop;
	public GameObject lightBoots;

	void Awake ()
	{

	}

	/// <summary>
	/// Rotation is set to identity, not copied from the replaced piece.
	/// </summary>
	GameObject Wear (GameObject part, GameObject look)
	{
		GameObject copy = (GameObject) Instantiate (look, part.transform.position, Quaternion.identity);
		copy.transform.parent = part.transform.parent;
		Destroy (part);
		return copy;
	}

	/// <summary>
	/// Type 1 picks the dark look and 2 the light one; any other value does nothing.
	/// </summary>
	public void LolipopChange(int type)
	{
		if (type == 1) 
		{
			lolipop = Wear (lolipop, darkLolipop);
		}
		else if (type == 2) 
		{
			lolipop = Wear (lolipop, lightLolipop);
		}
	}

	public void HairChange(int type)
	{
		if (type == 1) 
		{
			hair = Wear (hair, darkHair);
		}
		else if (type == 2) 
		{
			hair = Wear (hair, lightHair);
		}
	}

	public void ClothChange(int type)
	{
		if (type == 1) 
		{
			cloth = Wear (cloth, darkCloth);
		}
		else if (type == 2) 
		{
			cloth = Wear (cloth, lightCloth);
		}
	}

	public void BootsChange(int type)
	{
		if (type == 1)
		{
			boots = Wear (boots, darkBoots);
		}
		else if (type == 2) 
		{
			// Light boots also grant double jump with two jumps ready.
			boots = Wear (boots, lightBoots);
			world_globalvars.doubleJump = true;
			world_globalvars.jumpCount = 2;
		}
	}
}
