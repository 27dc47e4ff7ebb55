using UnityEngine;

/// <summary>
/// On each level button of the map, and on the pre-level board's Play button (the object wired as
/// TargetBoard.PlayButton). A tap on a level button opens that level's pre-level board; a tap on
/// Play starts the level last opened.
/// </summary>
public class LoadThisLevel : MonoBehaviour {

	/// <summary>
	/// The level last opened on the map; the game scene reads it.
	/// </summary>
	public static int lvlnum;

	/// <summary>
	/// Set by LevelManager when its ring numbers its buttons; -1 for a button with no level.
	/// </summary>
	public int CurrentLevelNumber = -1;

	void OnMouseUpAsButton()
	{
		if (gameObject == TargetBoard.obj.PlayButton)
		{
			PlayLevel();
			return;
		}

		// A drag over the map, a button with no level or a level not yet unlocked opens nothing.
		if (!LevelController.readyToClick || (CurrentLevelNumber == -1) || (CurrentLevelNumber > PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)))
			return;

		lvlnum = CurrentLevelNumber;
		BalaLevelParserXML.currentLevel = lvlnum;
		TargetBoard.obj.ShowElements(lvlnum);
		TargetBoard.obj.SelectBoosters.SetActive(true);
		BeforeLevelBoard.obj.showPopup();
	}

	/// <summary>
	/// With a life left it spends one and loads the level's board; with none it shows the lives
	/// page.
	/// </summary>
	void PlayLevel()
	{
		if (StoreManager.NoOfLives > 0)
		{
			CountTimer.Instance.DecreaseLive();
			LoadingScene.LoadScene("InGame2");
		}
		else
		{
			TargetBoard.obj.LifesPage.SetActive(true);
		}
	}
}
