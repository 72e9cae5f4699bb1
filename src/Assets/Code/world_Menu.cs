/*
 * Immediate-mode menus chosen by flags, checked in the order start, win, loss, final, so only the
 * first flag that is set draws. Start loads scene 1 or quits. The win and loss boxes need two Yes
 * clicks before scene 0 loads, the first changing the prompt. No just hides the box.
 */
using UnityEngine;

public class world_Menu : MonoBehaviour {

	public bool startMenu;
	public bool pauseMenu;
	public bool winMenu;
	public bool lossMenu;
	public bool finalMenu;
	private bool secondChance = false;
	private string text;
	/// <summary>
	/// Shared by the win and loss menus and never reset, so a first Yes in one carries over to the
	/// other.
	/// </summary>
	private bool yes = false;

	void OnGUI()
	{
		if (startMenu == true) 
		{
			if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 150, 200, 100), "Start Game")) {
				Application.LoadLevel (1);
			}
		
			if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2, 200, 100), "Exit Game")) {
				Application.Quit ();
			}
		} 
		else if (winMenu == true) 
		{
			if(yes == false)
			{
				GUI.Box(new Rect(250,100,500,400),"Do you think you won?");
			}
			else
			{
				GUI.Box(new Rect(250,100,500,400),"Are you really sure?");
			}

			if (GUI.Button (new Rect (400, 200, 200, 100), "Yes")) 
			{
				if(yes == false)
				{
					yes = true;
				}
				else
				{
					Application.LoadLevel(0);
				}
			}
			
			if (GUI.Button (new Rect (400, 400, 200, 100), "No")) 
			{
				winMenu = false;
			}
		}

		else if (lossMenu == true) 
		{
			if(yes == false)
			{
				GUI.Box(new Rect(250,100,500,400),"Do you think you lost?");
			}
			else
			{
				GUI.Box(new Rect(250,100,500,400),"Are you really sure?");
			}
			
			if (GUI.Button (new Rect (400, 200, 200, 100), "Yes")) 
			{
				if(yes == false)
				{
					yes = true;
				}
				else
				{
					Application.LoadLevel(0);
				}
			}
			
			if (GUI.Button (new Rect (400, 400, 200, 100), "No")) 
			{
				lossMenu = false;
			}
		}
		
		else if (finalMenu == true) 
		{
				// The final menu offers only a restart into scene 1.
				if (GUI.Button (new Rect (Screen.width / 2, Screen.height / 2, 200, 100), "Start Game")) 
				{
					Application.LoadLevel (1);
				}
		}
	}
}
