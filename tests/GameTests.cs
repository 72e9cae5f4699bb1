/*
 * Drives the game through the host with the same input lines the console takes, then checks
 * component fields, world_globalvars, GUI.drawn and captured output. Each test loads a level
 * first, because the scene, Input, GUI and Application are static and carry over from earlier
 * tests. The constructor resets world_globalvars, since xUnit builds a new instance for each test.
 * Contacts are made by naming objects in "hit", "enter" or "leave" lines, and idle time by lines
 * that hold only a frame count.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
	public GameTests ()
	{
		world_globalvars.coinAmount = 0;
		world_globalvars.shop = false;
		world_globalvars.doubleJump = false;
		world_globalvars.jumpCount = 1;
	}

	static GameObject Player => Program.Find ("Player");

	static void Play (params string[] lines)
	{
		foreach (var line in lines)
			Program.Frame (line);
	}

	/// <summary>
	/// Returns the change in vertical velocity over one line: a jump shows as a rise, and a frame
	/// with gravity alone as -9.81 * 0.02, about -0.2.
	/// </summary>
	static float Rise (string line)
	{
		float before = Player.rigidbody.velocity.y;
		Play (line);
		return Player.rigidbody.velocity.y - before;
	}

	static void Coins (int count)
	{
		// Each line makes a fresh Coins trigger, since touching one is expected to remove it.
		for (int i = 0; i < count; i++)
			Play ("enter Player Coins");
	}

	[Fact]
	public void StartMenuStartsOrQuits ()
	{
		Program.Load (0);
		// The click requests level 1, which is loaded at the end of the same step.
		Play ("click 512 300");
		Assert.Equal (1, Application.loadedLevel);
		Program.Load (0);
		Play ("click 512 434");
		Assert.True (Application.quit);
		// quit is static, and if left true it would stop Main's loop.
		Application.quit = false;
	}

	[Fact]
	public void RunningAndTurning ()
	{
		var log = new StringWriter ();
		Console.SetOut (log);
		Program.Load (1);
		Play ("right");
		Assert.Equal (5, Player.rigidbody.velocity.x);
		world_globalvars.shop = true;
		Play ("left");
		Assert.Equal (-1, Player.transform.localScale.z);
		// Console is redirected above so that Debug.Log text can be checked here.
		Assert.Contains ("flip flop", log.ToString ());
		Assert.False (world_globalvars.shop);
	}

	[Fact]
	public void JumpingAndDoubleJump ()
	{
		Program.Load (1);
		Assert.True (Rise ("jump") > 0);
		// Ten idle frames leave the player still airborne, where a jump is expected to give no
		// lift.
		Play ("10");
		Assert.True (Rise ("jump") < 0);
		// After landing, 26 coins are expected to unlock a double jump: two jumps in the air rise,
		// and a third does not.
		Play ("100");
		Coins (26);
		Assert.True (world_globalvars.doubleJump);
		Play ("jump", "10");
		Assert.True (Rise ("jump") > 0);
		Assert.True (Rise ("jump") > 0);
		Assert.True (Rise ("jump") < 0);
	}

	[Fact]
	public void CameraFollowsThePlayer ()
	{
		Program.Load (1);
		Play ("right", "right", "right");
		Assert.Equal (Player.transform.position.x + 2, Program.Find ("Camera").transform.position.x);
	}

	[Fact]
	public void BackgroundSwapsTiles ()
	{
		Func<int, float> tile = i => Program.Find ("tile" + i).transform.position.x;
		Program.Load (1);
		Play ("enter Player Background");
		// Tiles start at -20, 0, 20 and 40 in x; entering Background swaps tiles 1 and 2, and
		// after a step left, tiles 3 and 4.
		Assert.Equal ((0f, -20f, 20f, 40f), (tile (1), tile (2), tile (3), tile (4)));
		Play ("left", "enter Player Background");
		Assert.Equal ((0f, -20f, 40f, 20f), (tile (1), tile (2), tile (3), tile (4)));
	}

	[Fact]
	public void BunnyTurnsAtATrigger ()
	{
		Program.Load (1);
		// Touch creates a solid object tagged "Trigger".
		Play ("hit Bunny Trigger", "1");
		var bunny = Program.Find ("Bunny");
		Assert.Equal (-2, bunny.rigidbody.velocity.x);
		Assert.Equal (-1, bunny.transform.localScale.z);
	}

	[Fact]
	public void PlayerContacts ()
	{
		Program.Load (1);
		Coins (1);
		Assert.Equal (1, world_globalvars.coinAmount);
		Assert.Null (Program.Find ("Coins"));
		Play ("enter Player Shopkeeper");
		Assert.True (world_globalvars.shop);
		foreach (var name in new[] { "Bunny", "Border" }) {
			var player = Player;
			Play ("hit Player " + name);
			Assert.Equal (0, world_globalvars.coinAmount);
			// A different Player object means the player was respawned, not just moved.
			Assert.NotSame (player, Player);
		}
		var menu = Program.Find ("Menu").GetComponent<world_Menu> ();
		Play ("hit Player Plant", "hit Player Chest");
		Assert.True (menu.lossMenu && menu.winMenu);
	}

	[Fact]
	public void ShopSellsWhenCoinsSuffice ()
	{
		Program.Load (1);
		var shop = Program.Find ("Shop").GetComponent<shopkeeper_inventory> ();
		// With no coins the click is expected to buy nothing; item 1 costs 1.
		Play ("enter Player Shopkeeper", "click 60 100");
		Assert.Contains ("label cost:1", GUI.drawn);
		Assert.Equal (1, shop.cost1);
		Coins (2);
		Play ("click 60 100");
		Assert.Equal ((1, 0, "lolipop sold"), (world_globalvars.coinAmount, shop.cost1, shop.name1.name));
		Play ("click 60 100");
		Assert.NotNull (Program.Find ("lightLolipop(Clone)"));
		Play ("click 250 385");
		Assert.False (world_globalvars.shop);
	}

	[Fact]
	public void NewLookAppearsAtThePart ()
	{
		Program.Load (1);
		Program.Find ("Shop").GetComponent<shopkeeper_inventory> ().number = 1;
		Play ("right", "enter Player Shopkeeper");
		Coins (2);
		Play ("click 190 100", "click 190 100");
		var hair = Program.Find ("darkHair(Clone)");
		Assert.Equal (Player.transform.position, hair.transform.position);
		Play ("click 190 100", "right");
		// This is false because the old clone was destroyed, and the new one sits at the player's
		// moved position.
		Assert.False (hair);
		Assert.Equal (Player.transform.position, Program.Find ("darkHair(Clone)").transform.position);
		Program.Find ("Shop").GetComponent<shopkeeper_inventory> ().number = 2;
		Coins (4);
		Play ("enter Player Shopkeeper", "click 190 210", "click 190 210");
		Assert.NotNull (Program.Find ("lightBoots(Clone)"));
		Assert.True (world_globalvars.doubleJump);
		Assert.Equal (2, world_globalvars.jumpCount);
	}

	[Fact]
	public void WinAndLossConfirmTwiceOrClose ()
	{
		foreach (var name in new[] { "Chest", "Plant" }) {
			Program.Load (1);
			// The first click is expected to close the dialog; the second opens a confirmation,
			// whose button then returns to level 0.
			Play ("hit Player " + name, "click 500 450", "1");
			Assert.DoesNotContain ("button No", GUI.drawn);
			Play ("hit Player " + name, "click 500 250", "1");
			Assert.Contains ("box Are you really sure?", GUI.drawn);
			Play ("click 500 250");
			Assert.Equal (0, Application.loadedLevel);
		}
	}

	[Fact]
	public void FinalMenuStartsTheGame ()
	{
		Program.Load (2);
		Play ("click 600 420");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Controller2D ()
	{
		Program.Load (2);
		var mov = Player.GetComponent<movement> ();
		Play ("right");
		Assert.Equal (10, Player.rigidbody2D.velocity.x);
		Play ("left");
		Assert.Equal (-1, Player.transform.localScale.x);
		Play ("jump", "5");
		Assert.True (mov.isJumping && Player.transform.position.y > 0);
		Play ("hit Player Ground");
		Assert.False (mov.isJumping);
		Play ("hit Player Enemy");
		// Hitting an Enemy is expected to send the player back to the origin and set roof, while a
		// Spike resets the position and clears roof.
		Assert.Equal ((new Vector3 (0, 0), true), (Player.transform.position, mov.roof));
		Play ("right", "hit Player Spike");
		Assert.Equal ((new Vector3 (0, 0), false), (Player.transform.position, mov.roof));
		Play ("hit Player Spike_Fall");
		Assert.Null (Program.Find ("Spike_Fall"));
		Play ("hit Player Roof");
		var roof = Program.Find ("Roof").collider2D;
		// Roof turns into a trigger on hit and back to solid on leave.
		Assert.True (roof.isTrigger);
		Play ("leave Player Roof");
		Assert.False (roof.isTrigger);
	}
}
