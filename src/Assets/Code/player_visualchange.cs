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

	public GameObject ligthHair;
	public GameObject lightCloth;
	public GameObject lightLolipop;
	public GameObject lightBoots;

	void Awake ()
	{

	}

	public void LolipopChange(int type)
	{
		if (type == 1) 
		{
			Instantiate (darkLolipop, lolipop.transform.position, Quaternion.identity);
		}
		else if (type == 2) 
		{
			Instantiate (lightLolipop, lolipop.transform.position, Quaternion.identity);
		}
	}

	public void HairChange(int type)
	{
		if (type == 1) 
		{
			Instantiate (darkHair, hair.transform.position, Quaternion.identity);
		}
		else if (type == 2) 
		{
			Instantiate (ligthHair, hair.transform.position, Quaternion.identity);
		}
	}

	public void ClothChange(int type)
	{
		if (type == 1) 
		{
			Instantiate (darkCloth, cloth.transform.position, Quaternion.identity);
		}
		else if (type == 2) 
		{
			Instantiate (lightCloth, cloth.transform.position, Quaternion.identity);
		}
	}

	public void BootsChange(int number)
	{
		if (number == 1)
		{
			Instantiate (darkBoots, boots.transform.position, Quaternion.identity);
		}
		else if (number == 2) 
		{
			Instantiate (lightBoots, boots.transform.position, Quaternion.identity);
			world_globalvars.doubleJump = true;
			world_globalvars.jumpCount = 2;
		}
	}
}
