/*
 * Runs the main menu's intro and play button. Awake stores the instance in mee, fades the bg_patch
 * cover out, plays the title clip four times and staggers the title, button and anchor animations;
 * five seconds later the play button starts its pingPongScale pulse. Start runs the menu-page
 * actions of gameConfigs when that object exists. Update turns a click into a 2D raycast, and a
 * hit on the play button fades the cover back in and then loads the levelSelection scene.
 */
using UnityEngine;

public class MenuUI : MonoBehaviour {
	public SpriteRenderer play_btn;
	public SpriteRenderer fb_btn;
	public SpriteRenderer bg_patch;
	public GameObject UnlimitedPopup;
	public GameObject title;
	public GameObject anchor;


	public static MenuUI mee;
	void Awake () {
		mee = this;
		openScene ();

		// Clip 0 plays four times, at 1.5, 2.0, 2.2 and 2.4 seconds.
		Invoke ("playTitleSound", 1.5f);
		Invoke ("playTitleSound", 2.0f);
		Invoke ("playTitleSound", 2.2f);
		Invoke ("playTitleSound", 2.4f);

		iTween.FadeFrom (title, iTween.Hash ("a", 0, "time", 0.5, "delay",1));

		iTween.ScaleFrom (play_btn.gameObject, iTween.Hash ("Scale", Vector3.zero, "time", 1.0f, "delay", 2, "easeType", iTween.EaseType.easeOutElastic));
		iTween.ScaleFrom (fb_btn.gameObject, iTween.Hash ("Scale", Vector3.zero, "time", 1.0f, "delay", 2.5, "easeType", iTween.EaseType.easeOutElastic));

		// The pulse waits 5 s so that it starts after both buttons have grown in: the fb button
		// ends at 2.5 + 1 = 3.5 s.
		Invoke ("OnPlayBtnCompleteFun", 5f);


		iTween.ScaleFrom (title, iTween.Hash ("Scale", Vector3.zero, "time", 0.8, "delay", 1, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveFrom (title, iTween.Hash ("Position", new Vector3(-5,5,0), "time", 0.8, "delay", 0.9f, "easeType", iTween.EaseType.easeOutExpo));

		iTween.FadeFrom (anchor, iTween.Hash ("a", 0, "time", 0.5, "delay",1.8));
		// Swings the anchor to z -60 over 1 s and back, with no end.
		iTween.RotateTo (anchor, iTween.Hash ("z", -60, "time", 1, "loopType", iTween.LoopType.pingPong,"easeType", iTween.EaseType.linear));

	}

	void Start () {
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.MENU_page,  1);
		}
	}
	
	void OnPlayBtnCompleteFun () {
		play_btn.GetComponent<pingPongScale> ().enabled = true;

	}

	void playTitleSound () {
		RPlayer.obj.PlayClip(0,0);
	}
	void playTitleSound2 () {
		RPlayer.obj.PlayClip(1,0);
	}


	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			// The Vector3 from ScreenToWorldPoint becomes a Vector2 here, dropping z.
			Vector2 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// A zero direction makes this a point test: it reports the collider under the click.
			RaycastHit2D rayhit = Physics2D.Raycast(mousePos2D, Vector2.zero);
			print (rayhit+"=="+rayhit.collider);
			if (rayhit && rayhit.collider != null) {
				Debug.Log ("I'm hitting " + rayhit.collider.name);
				// This matches by name, so any collider sharing the play button's name starts the
				// game; a tap while the load is pending starts no second one.
				if(rayhit.collider.name==play_btn.name && !IsInvoking("LoadGame")) {
				
					print ("play now");
					closeScene();
					// The 1.3 s wait lets the cover fade in closeScene (0.3 s delay plus 0.8 s)
					// finish before the scene changes.
					Invoke("LoadGame",1.3f);
				
				}
			}
		}
	}

	void closeScene () {
		iTween.FadeTo (bg_patch.gameObject, iTween.Hash ("a", 1, "time", 0.8f,"delay", 0.3f));
	}
	void openScene () {
		// Puts the cover 10 units along z from the camera, at the camera's x and y.
		bg_patch.gameObject.transform.position=Camera.main.transform.position+new Vector3(0,0,10);
		iTween.FadeTo (bg_patch.gameObject, iTween.Hash ("a", 0, "time", 1, "delay", 0.5f));
	}

	void LoadGame () {
		LoadingScene.LoadScene ("levelSelection");
		print(Application.streamedBytes);
	}
	public void hideUnlimitedLivesPop()
	{
		UnlimitedPopup.SetActive(false);
	}
}
