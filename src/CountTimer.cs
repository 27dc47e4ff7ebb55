/*
 * Tracks lives that refill one every 900 seconds up to five, keeping the count in PlayerPrefs
 * "GameLifes" and the start of the current refill interval in "CounterTime". UpdateLives.Awake
 * calls SetDefaults through the Instance singleton first; it credits time passed while the game
 * was closed, then polls GetTimeDifference every half second. GetTimeDifference works out the time
 * left, grants a life when it reaches zero and restarts the interval. It also raises
 * UpdateTimerTextsEvent for display. DecreaseLive spends a life through StartTimer, and AddLives
 * adds clamped lives and raises UpdateLivesTextEvent.
 */
using System;
using UnityEngine;

public class CountTimer : MonoBehaviour {
	public const int MAX_NO_OF_LIVES = 5;
	/// <summary>
	/// Seconds needed to regain one life, so a full refill from zero takes 5 × 900 = 4500 s.
	/// </summary>
	public const int TimeToGetLife = 900;
	/// <summary>
	/// Start of the running refill interval, saved with ToString and read back with DateTime.Parse.
	/// </summary>
	public DateTime CounterTime;
	private TimeSpan TimeDifference;
	public delegate void UpdateTimerTexts(int totalSeconds);
	public static event UpdateTimerTexts UpdateTimerTextsEvent;
	public delegate void UpdateLivesText(int i);
	public static event UpdateLivesText UpdateLivesTextEvent;
	private static CountTimer _instance;
	
	public static CountTimer Instance
	{
		// Uses the cached instance, else finds one in the scene, else creates a bare GameObject
		// with this component, so callers always get a timer.
		get
		{
			
			if (_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType<CountTimer>();
			}
			
			if (_instance == null)
			{
				GameObject go = new GameObject();
				_instance = go.AddComponent<CountTimer>();
			}
			return _instance;
		}
	}
	// Use this for initialization
	void Start () {
		// Keeps the timer across scene loads so its repeating invoke and clock keep running.
		DontDestroyOnLoad(this);
	}

	public void SetDefaults()
	{
		if (!PlayerPrefs.HasKey("GameLifes"))
		{
			PlayerPrefs.SetInt("GameLifes", MAX_NO_OF_LIVES);
		}
		StoreManager.NoOfLives = PlayerPrefs.GetInt("GameLifes");
		// With no saved clock this defaults to now, so the first run credits no elapsed time.
		CounterTime = DateTime.Parse(PlayerPrefs.GetString("CounterTime", DateTime.Now.ToString()));
		if (StoreManager.NoOfLives < MAX_NO_OF_LIVES)
		{
			TimeDifference = DateTime.Now - CounterTime;
			// Integer division counts whole intervals passed, e.g. 2000 s elapsed gives 2 lives.
			int GainedLives = (int)(TimeDifference.TotalSeconds / TimeToGetLife);
			StoreManager.NoOfLives += GainedLives;
			StoreManager.NoOfLives = Mathf.Clamp(StoreManager.NoOfLives, 0, MAX_NO_OF_LIVES);
			PlayerPrefs.SetInt("GameLifes", StoreManager.NoOfLives);
			//update seconds
			GainedLives = (int)((TimeDifference.TotalSeconds % TimeToGetLife));
			// Continuing 2000 s: the remainder is 200, so 33 min 20 s with 200 s taken off the
			// seconds gives 1800 s. The clock moves forward by the two used intervals and keeps
			// 200 s of progress.
			TimeDifference = new TimeSpan((int)TimeDifference.TotalDays , TimeDifference.Hours , TimeDifference.Minutes , TimeDifference.Seconds  - GainedLives,TimeDifference.Milliseconds );
			CounterTime = CounterTime.Add(TimeDifference);
			PlayerPrefs.SetString("CounterTime", CounterTime.ToString());
		}
		// Starts polling even when lives are full; GetTimeDifference cancels the invoke in that
		// case.
		InvokeRepeating("GetTimeDifference", 0, 0.5f);
	}

	void StartTimer()
	{
		StoreManager.NoOfLives--;
		// After the decrement, 4 means lives were full, so no clock was running and one starts
		// now; at lower counts the existing clock is left alone.
		if (StoreManager.NoOfLives == 4)
		{
			CounterTime = DateTime.Now;
			PlayerPrefs.SetString("CounterTime", CounterTime.ToString());
			InvokeRepeating("GetTimeDifference", 0, 0.5f);
		}

		if(PlayerPrefs.HasKey("notificationValue"))
		{
			if(PlayerPrefs.GetInt("notificationValue")==1)
			{
				// Fires when lives would be full again: the running clock's rest, then 900 s a life.
				// Example: 3 lives with the clock 100 s in gives (5 - 3) * 900 - 100 = 1700 s.
				PushNotificator.ShowLocalNotification((MAX_NO_OF_LIVES - StoreManager.NoOfLives) * TimeToGetLife - (int)(DateTime.Now - CounterTime).TotalSeconds);
			}
			Debug.Log("elbelor push --++|| Time to Push "+(MAX_NO_OF_LIVES - StoreManager.NoOfLives) * TimeToGetLife+" notif "+PlayerPrefs.GetInt("notificationValue"));
		}
		// Clamping after the decrement keeps the stored count within 0 to 5.
		StoreManager.NoOfLives = Mathf.Clamp(StoreManager.NoOfLives, 0, MAX_NO_OF_LIVES);
		PlayerPrefs.SetInt("GameLifes", StoreManager.NoOfLives);
	}
	public void GetTimeDifference()
	{
		if (StoreManager.NoOfLives >= CountTimer.MAX_NO_OF_LIVES)
		{
			if (UpdateTimerTextsEvent != null)
			{
				UpdateTimerTextsEvent((int)TimeDifference.TotalSeconds);
			}
			// Stops the half-second polling, but the rest of this call still runs.
			CancelInvoke("GetTimeDifference");
		}
		
		// Time left equals interval start plus 900 s minus now, e.g. a clock started 850 s ago
		// leaves 50 s.
		TimeDifference = CounterTime.AddSeconds(TimeToGetLife).Subtract(DateTime.Now);
		
		if (TimeDifference.TotalSeconds <= 0)
		{
			// Grants at most one life per call and restarts the interval from now.
			StoreManager.NoOfLives++;
			StoreManager.NoOfLives = Mathf.Clamp(StoreManager.NoOfLives, 0, MAX_NO_OF_LIVES);
			PlayerPrefs.SetInt("GameLifes", StoreManager.NoOfLives);
			CounterTime = DateTime.Now;
			PlayerPrefs.SetString("CounterTime", CounterTime.ToString());
			TimeDifference = CounterTime.AddSeconds(TimeToGetLife).Subtract(DateTime.Now);
		}
		if (UpdateTimerTextsEvent != null)
		{
			UpdateTimerTextsEvent((int)TimeDifference.TotalSeconds);
		}
	}

	public void AddLives(int  addLives)
	{
		// The clamp also bounds negative arguments at 0; the new count is saved and then pushed to
		// listeners.
		StoreManager.NoOfLives += addLives;
		StoreManager.NoOfLives = Mathf.Clamp(StoreManager.NoOfLives, 0, MAX_NO_OF_LIVES);
		PlayerPrefs.SetInt("GameLifes", StoreManager.NoOfLives);
		if (UpdateLivesTextEvent != null)
		{
			UpdateLivesTextEvent(StoreManager.NoOfLives);
		}
		
		InitializeParseUser.storeAnlyticsData("claims");
	}

	public void DecreaseLive()
	{
		// While the "GivenLives" key exists, no life is spent.
		if(!PlayerPrefs.HasKey("GivenLives"))
		{
			StartTimer();
			print(">>>>DecreaseLive>>>>");
		}
	}

}
