using UnityEngine;

/// <summary>
/// The saved music and sound switches, 1 for on and 0 for off under the keys below; a switch never
/// saved reads as on.
/// </summary>
public class SETTINGUTILS {

	public static string KEY_MUSIC = "MusicStatus";
	public static string KEY_SOUND = "SoundStatus";

	public static bool music;
	public static bool sound;

	public static void GetSaved_MusicStatus () {
		music = PlayerPrefs.GetInt(KEY_MUSIC, 1) == 1;
	}

	public static void GetSaved_SoundStatus () {
		sound = PlayerPrefs.GetInt(KEY_SOUND, 1) == 1;
	}
}
