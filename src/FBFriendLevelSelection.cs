/*
 * Holds an Inspector-set renderer for a profile picture, with no behaviour of its own.
 */
using UnityEngine;

public class FBFriendLevelSelection : MonoBehaviour {
	public Renderer ProfilePic;
}
