/*
 * String keys for coin updates and for buy-status results of moves, lives, time, boosters and
 * power-ups, kept as static fields.
 */
using UnityEngine;

public class M3MEvents
{
	public static string COINS_UPDATED = "coinsupdatedfun";
	public static string MOVES_BUY_STATUS = "movesbuystatusfun";

	public static string LIFE_BUY_STATUS = "lifebuystatusfun";
	public static string TIME_BUY_STATUS = "timebuystatusfun";
	public static string BOOSTER_BUY_STATUS = "boosterbuystatusfun";
	public static string POWERUP_BUY_STATUS = "powerupbuystatusfun";
}
