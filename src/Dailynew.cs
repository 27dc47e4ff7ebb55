/*
 * Runs a 24-hour cooldown for unlocking an achievement and shows it on a TextMesh. Pressing A
 * stamps the current time and a "false" flag into PlayerPrefs. Start reloads that stamp, so the
 * cooldown carries across restarts. Update counts down to the stamp plus 24 hours and then
 * switches the label back to the unlock prompt. The string field test holds the state: "true"
 * means available and "false" means cooling down.
 */
using UnityEngine;
using System.Collections;

public class Dailynew : MonoBehaviour {
    public System.DateTime currenttime;
    public System.DateTime nexttime;
    public System.TimeSpan tt;

    float maintime = 24.0f;

    int hour;
    int min;
    int sec;
    int msec;
    int day;
    int month;
    int year;
    public TextMesh dailyTimer;

    public string test = "true";

    // Use this for initialization
    void Start()
    {
        hour = PlayerPrefs.GetInt("Hour", hour);
        min = PlayerPrefs.GetInt("Minute", min);
        sec = PlayerPrefs.GetInt("Second", sec);
        msec = PlayerPrefs.GetInt("newsec", msec);

        day = PlayerPrefs.GetInt("Date", day);
        month = PlayerPrefs.GetInt("Month", month);
        year = PlayerPrefs.GetInt("Year", year);
        test = PlayerPrefs.GetString("test", test);

        // A year of 0 means no stamp was saved, so currenttime keeps the default DateTime and
        // nexttime falls 24 hours after it, long past.
        if (year != 0)
        {
            currenttime = new System.DateTime(year, month, day, hour, min, sec, msec);


        }
        nexttime = currenttime.AddHours(maintime);

        print(currenttime);
        print(nexttime);
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            StartCoroutine("NewAcheivement");
        }

        if (test == "true")
        {
            dailyTimer.text = "Unlock Achievement";
        }

        if (test == "false")
        {
            // Before the deadline the difference is negative, so each part is negated for display:
            // with a stamp at 10:00, at 18:30:15 tt is -15:29:45 and the label shows 15:29:45.
            tt = System.DateTime.Now.Subtract(nexttime);
            dailyTimer.text = string.Format("{0:00}:{1:00}:{2:00}", -tt.Hours, -tt.Minutes, -tt.Seconds);



            // Past the deadline the difference turns positive, and once its seconds part is above
            // zero the label returns to the prompt.
            if (tt.Seconds > 0)
            {
                print(tt.Seconds);
                dailyTimer.text = "Unlock Achievement";
                test = "true";

            }
        }



    }





    IEnumerator NewAcheivement()
    {
        // Each part is saved under its own key, with milliseconds under "newsec", and these match
        // the keys Start reads back.
        currenttime = System.DateTime.Now;

        nexttime = currenttime.AddHours(maintime);
        print(nexttime);

        hour = currenttime.Hour;
        min = currenttime.Minute;
        sec = currenttime.Second;
        msec = currenttime.Millisecond;

        day = currenttime.Day;
        month = currenttime.Month;
        year = currenttime.Year;
        PlayerPrefs.SetInt("Hour", hour);
        PlayerPrefs.SetInt("Minute", min);
        PlayerPrefs.SetInt("Second", sec);
        PlayerPrefs.SetInt("newsec", msec);

        PlayerPrefs.SetInt("Date", day);
        PlayerPrefs.SetInt("Month", month);
        PlayerPrefs.SetInt("Year", year);

        test = "false";

        PlayerPrefs.SetString("test", test);

        // All state is set before this short wait, which only gives the method the yield it needs
        // to run as a coroutine.
        yield return new WaitForSeconds(0.1f);
    }
}
