using System;
using System.Threading;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine with the host's four scenes registered and no saved prefs,
/// cloud data, sign-in or notifications.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Debug.quiet = true;
		Parse.ParseServer.Reset();
		FB.SignOut();
		PushNotificator.Scheduled.Clear();
		Scenes.Register();
	}

	/// <summary>Loads a scene as a load at the end of a frame does.</summary>
	protected static void Load(string scene)
	{
		Engine.Load(scene);
	}

	/// <summary>Runs frames until the condition holds (the cloud calls continue on other threads).</summary>
	protected static void RunUntil(Func<bool> done, float seconds = 60)
	{
		for (float t = 0; t < seconds && !done(); t += 1 / 30f)
		{
			Engine.Frame(1 / 30f);
			Thread.Sleep(1);
		}
		Assert.True(done(), "condition not reached within " + seconds + " s of game time");
	}

	/// <summary>A tap on the level map: the press and release reach the drum, the button gets its OnMouse calls.</summary>
	protected static void Click(string button)
	{
		Input.Press(Input.mousePosition);
		Engine.Frame(1 / 30f);
		Input.Release(Input.mousePosition);
		Engine.Tap(GameObject.Find(button));
		Engine.Run(0.5f);
	}

	protected static void NoScriptErrors()
	{
		Assert.True(Engine.errors.Count == 0, Engine.errors.Count == 0 ? "" : Engine.errors[0].ToString());
	}
}
