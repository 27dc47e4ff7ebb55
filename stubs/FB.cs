// Plain stand-in for the Facebook sign-in service (not the real service): nobody is signed in
// until a test or the host calls FB.SignIn; FB.SignOut ends it.
using System;

public static class FB
{
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = "";
	public static string AccessToken { get; private set; } = "";
	public static DateTime AccessTokenExpiresAt { get; private set; }
	/// <summary>The signed-in user's name, as the service would give it for UserId.</summary>
	public static string UserName { get; private set; } = "";

	/// <summary>For the host and the tests: signs a user in.</summary>
	public static void SignIn(string userId, string userName)
	{
		UserId = userId;
		UserName = userName;
		AccessToken = "token-" + userId;
		AccessTokenExpiresAt = DateTime.Now.AddDays(60);
		IsLoggedIn = true;
	}

	/// <summary>For the host and the tests: signs the user out.</summary>
	public static void SignOut()
	{
		IsLoggedIn = false;
		UserId = AccessToken = UserName = "";
		AccessTokenExpiresAt = default(DateTime);
	}
}
