// Plain stand-in for the device's local notifications (not the real service): nothing reaches a
// device; each scheduled notification is logged and kept in Scheduled for the host and tests.
using System.Collections.Generic;
using UnityEngine;

public static class PushNotificator
{
	/// <summary>The device's push id: none here.</summary>
	public static string pnid = "";

	/// <summary>The delay, in seconds, of each notification scheduled so far, oldest first.</summary>
	public static readonly List<int> Scheduled = new List<int>();

	public static void ShowLocalNotification(int seconds)
	{
		Scheduled.Add(seconds);
		Debug.Log("PushNotificator: local notification in " + seconds + " s");
	}
}
