/*
 * Signs this install into Parse under a stored id and password, then keeps unlocked levels, stars
 * and best scores in step between PlayerPrefs and the Parse user, keeping the larger value on each
 * side. Start creates or reuses the credentials, signs up, logs in and sets myname and the
 * referrer. After a Facebook link, the merge is signalled through FacebookLinkParse and done in
 * Update. saveUserDataToParse is the common write path and decides per key whether a value goes up
 * or comes down.
 */
using UnityEngine;
using System.Collections;
using Parse;
using System.Collections.Generic;
using System.Threading.Tasks;

public class InitializeParseUser : MonoBehaviour
{
	public ParseUser user;
	public static InitializeParseUser mee;
	[HideInInspector]
	public string userId;
	/// <summary>
	/// Set inside task continuations and consumed, then cleared, in Update, so the scene work runs
	/// on Unity's main thread.
	/// </summary>
	private bool SetParseDataToLocal,FacebookLinkParse;
	private int outValue;
	public static string xmlText;
	
	void Start()
	{
		mee = this;	
		var id=PlayerPrefs.GetString("userID", string.Empty);
		if (id.Length == 0)
		{
			id = SystemInfo.deviceUniqueIdentifier;
			// The id is the first 15 characters of "T" plus the device id, so the device id must
			// have at least 14 characters or Substring throws.
			string nId=("T" + id).Substring(0,15);
			PlayerPrefs.SetString("userID", nId);
			PlayerPrefs.SetString("userPassword", System.Guid.NewGuid().ToString("N"));
		}
	
		userId=PlayerPrefs.GetString("userID");
		// The password is this install's own secret, since the user id is public as "myname". An
		// install from before it was kept still has the user id as its password until it logs in.
		string password = PlayerPrefs.GetString("userPassword", userId);
	
		print("--- InitializedParseUser Start::" + userId);
		user = new ParseUser()
		{
			Username = userId,
			Password = password
		};
		// The login runs whether sign-up succeeded or failed, so an install whose user already
		// exists still logs in.
		user.SignUpAsync().ContinueWith(t =>
		{
			print("--- InitializedParseUser Start signup::" + userId);
			ParseUser.LogInAsync(userId, password).ContinueWith(tt =>
			{
				// Refused (no server, or a wrong password): nobody is logged in and nothing is saved.
				if (tt.IsFaulted) return;
				print("--- InitializedParseUser Start logged in::" + userId);
				// Only once the server accepts the new secret is it stored locally; if saving
				// fails, the old password still works for the next login.
				if (password == userId)
				{
					string secret = System.Guid.NewGuid().ToString("N");
					ParseUser.CurrentUser.Password = secret;
					ParseUser.CurrentUser.SaveAsync().ContinueWith(s =>
					{
						if (!s.IsFaulted) PlayerPrefs.SetString("userPassword", secret);
					});
				}
				if (!ParseUser.CurrentUser.ContainsKey("myname"))
				{
					ParseUser.CurrentUser["myname"]=userId;
				}

				SetParseDataToLocal=true;
				ParseUser.CurrentUser.SaveAsync();
				
				if (GameConfigs2015.myReferrer.Length>2)
				{
					saveReferrer(GameConfigs2015.myReferrer);
				}
			});
		});
		
		Debug.Log("Initialized ParseUser User=" + ParseUser.CurrentUser);
	}
	
	public void saveReferrer(string referrer)
	{
		saveUserDataToParse("myreferrer",referrer);
	}
	
	public void saveGeoLocation(ParseGeoPoint geoPoint)
	{
		saveUserDataToParse("location",geoPoint);
		
		if (PushNotificator.pnid.Length>2)
		{
			saveUserDataToParse("pnid", PushNotificator.pnid);
		}
	}
	
	void Update()
	{
		if (SetParseDataToLocal)
		{
			SetParseDataToLocal=false;
		}
		
		// Merges unlocked levels and stars from Parse, then reloads scores for TargetBoard's level
		// if FBMainMenu asked for them.
		if (FacebookLinkParse)
		{
			Debug.Log("---------------- FacebookLinkParse-----------");
			FacebookLinkParse=false;
			
			SetUnlockedLevels();
			
			if (FBMainMenu.ShoouldShowScores)
			{
				FBMainMenu.ShoouldShowScores=false;
				if (Application.loadedLevelName=="levelSelection")
				{
					SliderControlHorizontal.ScoreScrollerY = -1.6f;
				}else{
					SliderControlHorizontal.ScoreScrollerY = -1.6f;
				}
				
				parseScoreLoaderScript.obj.getAllScoresFromParse(TargetBoard.obj.LevelNo);
			}
		}
	}
	
	/// <summary>
	/// Merges the star strings digit by digit, keeping the larger: local "312", Parse "13" and four
	/// levels give "3320". Each character must be a digit or int.Parse throws; the result goes only
	/// to PlayerPrefs.
	/// </summary>
	public void SetStarsFromParse()
	{
		var starData=PlayerPrefs.GetString(StoreManager.levelstarsStr,string.Empty).ToCharArray();
		
		if (ParseUser.CurrentUser.ContainsKey(StoreManager.levelstarsStr))
		{
			var newStarData=string.Empty;
			
			var parseStarData=ParseUser.CurrentUser.Get<string>(StoreManager.levelstarsStr).ToCharArray();
			// The result always has TOTAL_LEVELS characters; positions neither string covers
			// become "0".
			for (int i=0;i<LevelController.TOTAL_LEVELS;i++)
			{
				if (starData.Length>=parseStarData.Length)
				{
					if (i<parseStarData.Length)
					{
						//larger is locale
						if (int.Parse(starData[i].ToString())<int.Parse(parseStarData[i].ToString()))
						{
							newStarData+=parseStarData[i];
						}else
							newStarData+=starData[i];
			
					}else
						if (i<starData.Length)
					{
						newStarData+=starData[i];
					}else
						newStarData+="0";
				}else
					if (i<starData.Length)
				{
					if (int.Parse(starData[i].ToString())<int.Parse(parseStarData[i].ToString()))
					{
						newStarData+=parseStarData[i];
					}else
						newStarData+=starData[i];
			
				}else
					if (i<parseStarData.Length)
				{
					newStarData+=parseStarData[i];
				}else
					newStarData+="0";
			}
			PlayerPrefs.SetString(StoreManager.levelstarsStr,newStarData);
			
			if (Application.loadedLevelName=="levelSelection")
			{
				print("------ setUnlocked call to unlock lvlsData");
				LevelController.obj.unlockLvlsWithFB=true;
			}
		}else
		{
			//for first time from table to parse if nothing is their
			saveUserDataToParse(StoreManager.levelstarsStr,PlayerPrefs.GetString(StoreManager.levelstarsStr,string.Empty));
		}
		
	}
	
	/// <summary>
	/// Keeps the larger unlocked count: local 5 and Parse 8 set both PlayerPrefs keys to 8, while
	/// local 8 and Parse 5 leave both sides as they are. A Parse user without the key receives the
	/// local count.
	/// </summary>
	private void SetUnlockedLevels()
	{
        int lLevelsUnlocked = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr, 1);
        Debug.Log("Set unlocked : " + lLevelsUnlocked);
        if (ParseUser.CurrentUser.ContainsKey(StoreManager.levelsUnlockedStr))
        {
            int lParseUnlock = ParseUser.CurrentUser.Get<int>(StoreManager.levelsUnlockedStr);
			
			Debug.Log("Set unlocked : "+lParseUnlock+"::levelsunlocked::"+lLevelsUnlocked);

            if (lParseUnlock > lLevelsUnlocked)
            {
                PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, lParseUnlock);
            }
			
			if (lParseUnlock>lLevelsUnlocked )
			{
				PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr,lParseUnlock);
				PlayerPrefs.SetInt("ppLvlCount", lParseUnlock);										
			}
        }
        else
        {
            saveUserDataToParse(StoreManager.levelsUnlockedStr, lLevelsUnlocked);
        }
		
       
		//set stars from parsedata
		SetStarsFromParse();	
		
		if (Application.loadedLevelName=="levelSelection")
		{
			LevelController.obj.unlockLvlsWithFB=true;
		}
	}
	
	/// <summary>
	/// Waits f seconds, then, if Facebook is logged in, links the Parse user to the Facebook
	/// account and logs in with it, or only looks up the old user if already linked.
	/// </summary>
	public IEnumerator LinkFacebookUser(float f)
	{
		yield return new WaitForSeconds(f);
		
		if (FB.IsLoggedIn)
		{
			Debug.Log("----------LinkingFacebookUser----");
			if (!ParseFacebookUtils.IsLinked(user))
			{
				Debug.Log("user linking to facebook "+ParseUser.CurrentUser.IsAuthenticated);
				Debug.Log("FBUserID::"+FB.UserId);
				
				// The login follows the link whether or not linking succeeded; FacebookLinkParse
				// is raised at once and again after login, so Update may merge data twice.
				Task linkTask = ParseFacebookUtils.LinkAsync(ParseUser.CurrentUser, FB.UserId, FB.AccessToken,FB.AccessTokenExpiresAt).ContinueWith(t =>
				{
					ParseFacebookUtils.LogInAsync(FB.UserId, FB.AccessToken, FB.AccessTokenExpiresAt).ContinueWith(tt =>
					{
						getOldUser();
						FacebookLinkParse=true;
					});
					FacebookLinkParse=true;
					
				});
				
			}else
			{
				Debug.Log("Already linked with facebook parse...");
				getOldUser();
			}
			
			saveUserDataToParse("FBUserID",FB.UserId);
			FBMainMenu.FindNameAndSetToParse(FB.UserId);
		}
	}
	

    /// <summary>
    /// Finds every Parse user whose FBUserID matches the logged-in Facebook id and logs each one's
    /// level1 score.
    /// </summary>
    public void getOldUser()
	{
		var OldUser = ParseUser.CurrentUser;
		
		var query  = ParseUser.Query.WhereEqualTo("FBUserID", FB.UserId);
		
		query.FindAsync().ContinueWith(t =>
		{
			foreach (var q in t.Result)
			{
                Debug.Log("Got Old User");
				OldUser = q;
				
                Debug.Log("Old user score is " + OldUser.Get<int>("level1"));
			}
		});
	}

	/// <summary>
	/// Level score keys keep the higher score on each side, the unlocked-levels key is merged both
	/// ways, and any other key is written, saved and fetched back.
	/// </summary>
	public void saveUserDataToParse(string key, object value)
	{
		if (ParseUser.CurrentUser == null)
		{
			Debug.LogWarning("Renlatia Parse User is Null Can't save Data..");
			return;
		}

        if (key.Contains("level") && key!=StoreManager.levelstarsStr && key!=StoreManager.levelsUnlockedStr)
		{
            Debug.Log("---- saveUserDataToParse::key::" + key + "::value::" + value);
			Debug.Log("----Parse CurrentUser:::"+ParseUser.CurrentUser);

			Debug.Log("----ParseCOntansKey::"+ParseUser.CurrentUser.ContainsKey(key));
			if (ParseUser.CurrentUser.ContainsKey(key))
			{
				Debug.Log("---ParseContainsKeyValue::"+int.Parse(ParseUser.CurrentUser[key].ToString()));
			}
            // A higher Parse score is copied into local BEST_SCORES and nothing is uploaded; an
            // equal or lower one falls through and is overwritten with value, which must be a
            // boxed int.
            if (ParseUser.CurrentUser.ContainsKey(key) && int.Parse(ParseUser.CurrentUser[key].ToString()) > (int)value)
            {
                //if not greater for local values then push from parse to local
                Debug.Log("-----Key name ::" + key);
				
                int[] highScores = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES, 0, LevelController.TOTAL_LEVELS);
                // The level number follows the first five characters: "level12" gives index 11.
                highScores[int.Parse(key.Substring(5)) - 1] = int.Parse(ParseUser.CurrentUser[key].ToString());
                PlayerPrefsX.SetIntArray(StoreManager.BEST_SCORES, highScores);

                Debug.Log("current levelscore can't push to parse <<::" + key + "::" + value);

                if (key.Contains("level")&& key.Length<10)
                {
                    storeAnlyticsData(key);
                }
                return;
            }
		}
		
		if (key == StoreManager.levelsUnlockedStr)
        {
            if (ParseUser.CurrentUser.ContainsKey(key))
            {
                int tmpVal = 0;
                //Avoid crashes
                if (int.TryParse(ParseUser.CurrentUser[key].ToString(), out tmpVal))
                {
                    // A Parse count below local is replaced by the local one; otherwise the Parse
                    // count is copied locally, but only while Facebook is logged in.
                    if (tmpVal < PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr))
                    {
                        tmpVal = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
                        ParseUser.CurrentUser[key] = tmpVal;
                    }
                    else
                    {
                        if (FB.IsLoggedIn)
                        {
                            PlayerPrefs.SetInt(key, tmpVal);
                        }
                    }
                }
                else
                {
                    ParseUser.CurrentUser[key] = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
                }
            }
            else
            {
                ParseUser.CurrentUser[key] = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
            }
            ParseUser.CurrentUser.SaveAsync();

            if (key.Contains("level") && key.Length < 10)
            {
                storeAnlyticsData(key);
            }
            return;
        }

		ParseUser.CurrentUser[key] = value;

		ParseUser.CurrentUser.SaveAsync().ContinueWith(t =>
		{
			Debug.Log("-------saveUserData new data saved to parse..");
			
			ParseUser.CurrentUser.FetchAsync();
			
		});
		
		if (FB.IsLoggedIn)
		{
			
			parseScoreLoaderScript.GetPlayersIDWithLevel();
		}
		
		
		// Only keys containing "level" and shorter than ten characters, such as "level12", are
		// counted in analytics.
		if (key.Contains("level") && key.Length<10)
		{
			storeAnlyticsData(key);
		}
	}
	
	/// <summary>
	/// Loads a level data text asset from Resources into xmlText; the asset must exist or reading
	/// .text throws.
	/// </summary>
	void forlocalXML()
	{
		TextAsset localXml=(TextAsset)Resources.Load("RunRun2LevelData");
			xmlText=localXml.text;
			Debug.Log("taken from locka"+xmlText);
	}
	
	/// <summary>
	/// Increments a counter named after the key and saves it; does nothing while myOthers is null.
	/// </summary>
	public static void storeAnlyticsData(string key)
	{
		if (GameConfigs2015.myOthers!=null)
		{
				GameConfigs2015.myOthers.Increment(key);
				GameConfigs2015.myOthers.SaveAsync();
				
		}
	}
	
	static ParseObject todayDateObj=null;
	private static int getDateFromParse()
	{
		Debug.Log("Renlatia currentUsertime="+ParseUser.CurrentUser.UpdatedAt.ToString());
        // ToString uses the current culture, so this needs a slash-separated date; with
        // month/day/year, field 1 is the day of the month.
        string thisDate = ParseUser.CurrentUser.UpdatedAt.ToString().Split('/')[1];
		
		return int.Parse(thisDate);
	}
	
	static System.Action<Task> em;
	
}
