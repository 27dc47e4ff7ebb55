/*
 * Shows the lives count and refill countdown on GUIText or TextMesh components, chosen by
 * isGUIText. Awake runs CountTimer's SetDefaults so lives are restored and polling starts. Start
 * caches the components, and OnEnable and OnDisable subscribe and unsubscribe the handlers to
 * CountTimer's static events.
 */
using System;
using UnityEngine;

public class UpdateLives : MonoBehaviour {
	public bool isGUIText=false;
	public DateTime CustomSetup;




	public GameObject[] TimerTexts;
	public GameObject[] LivesTexts;

	private GUIText[] setGUITexts;
	private GUIText[] SetGUILivesTexts;

	private TextMesh[] setTextMeshes;
	private TextMesh[] SetLivesTextMeshes;
	void Awake()
	{
		// Also creates the timer if none exists yet.
		CountTimer.Instance.SetDefaults();
	}
	// Use this for initialization
	void Start () {
		if (isGUIText)
		{
			setGUITexts = new GUIText[TimerTexts.Length];
			SetGUILivesTexts=new GUIText[LivesTexts.Length];
			for (int i = 0; i < TimerTexts.Length; i++)
			{
				setGUITexts[i] = TimerTexts[i].GetComponent<GUIText>();
			}
			for (int i = 0; i < LivesTexts.Length; i++)
			{
				SetGUILivesTexts[i] = LivesTexts[i].GetComponent<GUIText>();
			}
		}
		else
		{
			setTextMeshes = new TextMesh[TimerTexts.Length];
			SetLivesTextMeshes=new TextMesh[LivesTexts.Length];
			for (int i = 0; i < TimerTexts.Length; i++)
			{
				setTextMeshes[i] = TimerTexts[i].GetComponent<TextMesh>();
			}
			for (int i = 0; i < LivesTexts.Length; i++)
			{
				SetLivesTextMeshes[i] = LivesTexts[i].GetComponent<TextMesh>();
			}
		}
		


	}

	void OnEnable()
	{
		CountTimer.UpdateTimerTextsEvent += new CountTimer.UpdateTimerTexts(UpdateTimerTextsEventHandler);
		CountTimer.UpdateLivesTextEvent += new CountTimer.UpdateLivesText(HandleUpdateLivesTextEvent);
	}

	void OnDisable()
	{
		// A new delegate for the same method and target matches the subscribed one, so this
		// removes it.
		CountTimer.UpdateTimerTextsEvent -= new CountTimer.UpdateTimerTexts(UpdateTimerTextsEventHandler);
		CountTimer.UpdateLivesTextEvent-=new CountTimer.UpdateLivesText(HandleUpdateLivesTextEvent);
	}

	void HandleUpdateLivesTextEvent(int lives)
	{
		if (!isGUIText)
		{
			for (int i = 0; i < SetLivesTextMeshes.Length; i++)
			{
				SetLivesTextMeshes[i].text = lives.ToString();
			}
		}
		else
		{
			for (int i = 0; i < SetGUILivesTexts.Length; i++)
			{
				SetGUILivesTexts[i].text = lives.ToString();
			}
		}
	}

	void UpdateTimerTextsEventHandler (int totalseconds)
	{
		// E.g. 754 s becomes 12 and 34, shown as "12 : 34".
		int minutes = totalseconds / 60;
		int seconds = totalseconds % 60;
		string SetTime = minutes.ToString().PadLeft(2, '0') + " : " + seconds.ToString().PadLeft(2, '0');
		// Full lives override the time with "Full"; zero time while not full returns and keeps the
		// previous text.
		if (StoreManager.NoOfLives >= CountTimer.MAX_NO_OF_LIVES)
		{
			SetTime = "Full";
		}
		else if (minutes == 0 &&seconds == 0)
		{
			return;
		}
		if (isGUIText)
		{
			for (int i = 0; i < setGUITexts.Length; i++)
			{
				setGUITexts[i].text = SetTime;
			}
			for (int i = 0; i < SetGUILivesTexts.Length; i++)
			{
				SetGUILivesTexts[i].text = StoreManager.NoOfLives.ToString();
			}
		}
		else
		{
			for (int i = 0; i < setTextMeshes.Length; i++)
			{
				setTextMeshes[i].text = SetTime;
			}
			for (int i = 0; i < SetLivesTextMeshes.Length; i++)
			{
				// On the TextMesh path only, the "GivenLives" key shows "Full" in place of the
				// count.
				if (PlayerPrefs.HasKey("GivenLives")){
					SetLivesTextMeshes[i].text = "Full";
				}else
					SetLivesTextMeshes[i].text = StoreManager.NoOfLives.ToString();
			}
		}
		
	}
}
