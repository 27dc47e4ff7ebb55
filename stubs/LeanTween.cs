// Stand-in for the LeanTween tweening library (not the library itself): the one call the game's
// scripts make, run as the iTween stand-in's move.
using UnityEngine;

public static class LeanTween
{
	/// <summary>Moves the object to the world position over time seconds.</summary>
	public static void move(GameObject go, Vector3 to, float time)
	{
		iTween.MoveTo(go, iTween.Hash("position", to, "time", time));
	}
}
