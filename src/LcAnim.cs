using UnityEngine;

/// <summary>
/// Holds the PlayerPrefs key names that mark the three pre-level boosters as unlocked.
/// </summary>
public class LcAnim : MonoBehaviour {

	public static string booster1_unlock = "booster1_unlock";
	public static string booster2_unlock = "booster2_unlock";
	public static string booster3_unlock = "booster3_unlock";
}
