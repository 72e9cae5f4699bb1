/*
 * Draws the shop window while world_globalvars.shop is set and runs a buy-then-wear cycle for four
 * items. The first click on an item spends its cost from the shared coin count if there is enough.
 * It then marks the item owned, sets its cost to zero and shows its sold texture. Later clicks
 * pass number to player_visualchange to wear the dark (1) or light (2) variant. Exit clears the
 * shop flag, and so does the player turning around.
 */
using UnityEngine;

public class shopkeeper_inventory : MonoBehaviour {
	
	public player_visualchange visual;
	public int cost1;
	public int cost2;
	public int cost3;
	public int cost4;
	private bool lolipop;
	private bool hair;
	private bool clothes;
	private bool boots;
	public Texture2D name1;
	public Texture2D name2;
	public Texture2D name3;
	public Texture2D name4;
	public Texture2D name1Sold;
	public Texture2D name2Sold;
	public Texture2D name3Sold;
	public Texture2D name4Sold;

	/// <summary>
	/// Variant code sent by every wear click: 1 dark, 2 light, any other value changes nothing.
	/// </summary>
	public int number;

	void OnGUI()
	{
		if(world_globalvars.shop == true)
		{
			GUI.Box(new Rect(0, 0, 300, 400), "Shop");
	
		
		if (GUI.Button (new Rect(10, 50, 100, 100), new GUIContent (name1, "cost:"+ cost1))) 
		{
			if (lolipop == true) 
			{
				visual.LolipopChange(number);
			} 
			else if (world_globalvars.coinAmount >= cost1)
			{
				world_globalvars.coinAmount -= cost1;
				cost1 = 0;
				name1 = name1Sold;
				lolipop = true;
			} 
		}
		
		if (GUI.Button (new Rect(140, 50, 100, 100), new GUIContent (name2, "cost:"+ cost2))) 
		{
			if (hair == true)
			{
				visual.HairChange(number);
			}
			else if (world_globalvars.coinAmount >= cost2) 
			{
				world_globalvars.coinAmount -= cost2;
				cost2 = 0;
				name2 = name2Sold;
				hair = true;
			}
		}
		
		if (GUI.Button (new Rect(10, 160, 100, 100), new GUIContent (name3, "cost:"+ cost3))) 
		{
			if (clothes == true)
			{
				visual.ClothChange(number);
			}
			else if (world_globalvars.coinAmount >= cost3) 
			{
				world_globalvars.coinAmount -= cost3;
				cost3 = 0;
				name3 = name3Sold;
				clothes = true;
			}
		}
		
		if (GUI.Button (new Rect(140, 160, 100, 100), new GUIContent (name4, "cost:"+ cost4))) 
		{
			if (boots == true)
			{
				visual.BootsChange(number);
			}
			else if (world_globalvars.coinAmount >= cost4) 
			{
				world_globalvars.coinAmount -= cost4;
				cost4 = 0;
				name4 = name4Sold;
				boots = true;
			}
		}

		if (GUI.Button(new Rect(200, 375, 100, 25), "Exit")) 
		{
			world_globalvars.shop = false;
		}

		// Shows the hovered button's cost tooltip beside the window.
		GUI.Label(new Rect(300, 0, 100, 50), GUI.tooltip);
		}
	}	
}
