using UnityEngine;

/// <summary>
/// The board's sound effects (GameManager.audioScript).
/// </summary>
public class BoardSounds : MonoBehaviour {
	/// <summary>
	/// Played when a piece is pressed.
	/// </summary>
	public SoundFx switchSoundFx;
}
