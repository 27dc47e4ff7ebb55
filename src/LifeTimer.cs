/*
 * Keeps a life-refill countdown that survives restarts. ResetTimer stamps the current time into
 * PlayerPrefs and arms the timer. Update counts down to that stamp plus maintime hours and grants
 * a life when it passes. Start restores the stamp and, after a short wait, grants lives for
 * periods missed while the game was closed. The string test is the armed flag, with "false"
 * meaning the countdown is running.
 */
using UnityEngine;
using System.Collections;
using System;

public class LifeTimer : MonoBehaviour {
/// <summary>
/// Refill period in hours; nexttime is currenttime plus this.
/// </summary>
public float maintime;
/// <summary>
/// Update counts only while this is "false"; any other value leaves the timer idle.
/// </summary>
public string test="true";
public DateTime currenttime;
public DateTime nexttime;
/// <summary>
/// Time past nexttime, negative while counting down; it stays zero until Update computes it.
/// </summary>
public TimeSpan  tt ;
public int hour,min,sec,msec,day,month,year;
public static LifeTimer mee;
public static string SHOW_COUNTDOWN_TIME;

IEnumerator  Start ()
	{
		mee = this;
		hour = PlayerPrefs.GetInt ("Hour", hour);
		min = PlayerPrefs.GetInt ("Minute", min);
		sec = PlayerPrefs.GetInt ("Second", sec);
		msec=PlayerPrefs.GetInt ("newsec",msec);
		day = PlayerPrefs.GetInt ("Date", day);
		month = PlayerPrefs.GetInt ("Month", month);
		year = PlayerPrefs.GetInt ("Year", year);
		test=PlayerPrefs.GetString("test",test);
		// A year of 0 means nothing was saved; any saved time, at minute 0 too, is restored.
		if (year != 0) {
			currenttime = new DateTime (year, month, day, hour, min, sec,msec);
		}
		nexttime = currenttime.AddHours (maintime);
		// The wait lets Update first compute tt from the restored nexttime; if test is not
		// "false", tt stays zero and no lives are added.
		yield return new WaitForSeconds(2);
		print (tt.TotalSeconds);
		if (tt.TotalSeconds > 0) {
			print (maintime * 60 * 60);
			// Number of refill periods elapsed past the due time, e.g. maintime 0.5 (1800 s) and tt
			// 3600 s gives 2.0: a life each, beside the one Update gave at the due time.
			double lifesToIncrease = tt.TotalSeconds / (maintime * 60 * 60);
			print ("how many times Increased" + lifesToIncrease);
			Buttonlives.mee.addLife ((int)lifesToIncrease);
		}
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			StartCoroutine("ResetTimer");
		}
		if (!Buttonlives.mee)
		{
			return;
		}
		if (test == "false") {
			tt = DateTime.Now.Subtract (nexttime);
			// Negating the parts of a negative span gives the time left, e.g. tt of -1:05:03 shows
			// "01:05:03".
			SHOW_COUNTDOWN_TIME = string.Format ("{0:00}:{1:00}:{2:00}", -tt.Hours, -tt.Minutes, -tt.Seconds);
			if (tt.TotalSeconds > 0) {
				SHOW_COUNTDOWN_TIME = "FULL";
				test = "true";
				Buttonlives.mee.addLife (1);
			}
			// At maximum lives the countdown stops even if time remains.
			if (Buttonlives.mee.lifes == Buttonlives.maxLifes) {
				SHOW_COUNTDOWN_TIME = "FULL";
				test = "true";
			}
		}
	}
	
	
	IEnumerator ResetTimer ()
	{
		// Rearms only when the last period has run out or lives are within one of the maximum, so
		// a running countdown is not restarted.
		if (tt.TotalSeconds > 0||Buttonlives.mee.lifes>=Buttonlives.maxLifes-1) {
			currenttime = DateTime.Now;
			nexttime = currenttime.AddHours (maintime);
			hour = currenttime.Hour;
			min = currenttime.Minute;
			sec = currenttime.Second;
			msec=currenttime.Millisecond;
			day = currenttime.Day;
			month = currenttime.Month;
			year = currenttime.Year;
			PlayerPrefs.SetInt ("Hour", hour);
			PlayerPrefs.SetInt ("Minute", min);
			PlayerPrefs.SetInt ("Second", sec);
			PlayerPrefs.SetInt ("newsec",msec);
			PlayerPrefs.SetInt ("Date", day);
			PlayerPrefs.SetInt ("Month", month);
			PlayerPrefs.SetInt ("Year", year);
			test = "false";
			PlayerPrefs.SetString ("test", test);
			yield return new WaitForSeconds (0.1f);
		}
	}
public bool CallResetTimer ()
{
	StartCoroutine ("ResetTimer");
	// Returns true whatever ResetTimer decides.
	return true;
}

}
