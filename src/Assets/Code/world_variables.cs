/*
 * Static state shared across scripts: coins, the shop flag and jump data.
 */
using UnityEngine;

public class world_globalvars
{
	public static int coinAmount;
	public static bool shop;
	public static bool doubleJump;
	public static int jumpCount = 1;
}
