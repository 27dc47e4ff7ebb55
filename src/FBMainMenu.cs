using UnityEngine;

/// <summary>
/// Facebook side of the menus: opens the friends popup and saves the signed-in user's name to
/// Parse. Awake stores the newest instance in the static Instance.
/// </summary>
public class FBMainMenu : MonoBehaviour
{
	public static FBMainMenu Instance;
	/// <summary>True while the friends popup is open; ExitPage clears it when it closes the popup.</summary>
	public static bool IsFBPopupOpened;
	/// <summary>When set, InitializeParseUser loads the board's level scores after the next Facebook link.</summary>
	public static bool ShoouldShowScores;
	/// <summary>The friends list popup (the one ExitPage.FriendListPopup slides away).</summary>
	public GameObject FriendsPopup;
	private Vector3 popupShownAt;

	void Awake()
	{
		Instance = this;
		popupShownAt = FriendsPopup.transform.position;
	}

	/// <summary>
	/// Shows the friends popup where it stood at scene load, so a popup slid away by ExitPage comes
	/// back.
	/// </summary>
	public void OpenPopup()
	{
		FriendsPopup.transform.position = popupShownAt;
		FriendsPopup.SetActive(true);
		IsFBPopupOpened = true;
	}

	/// <summary>
	/// Saves the name of the signed-in Facebook user, fbUserId, as "myname" on the current Parse
	/// user.
	/// </summary>
	public static void FindNameAndSetToParse(string fbUserId)
	{
		InitializeParseUser.mee.saveUserDataToParse("myname", FB.UserName);
	}
}
