using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{

	public static LevelManager mee;
	
	void Start()
{
		mee = this;
		// LevelController.Awake raises firstTimeOnly each time the map opens, so the first ring to
		// start on a visit clears the static lists. Every ring then numbers its buttons after those
		// of the rings that started before it.
		if (firstTimeOnly)
		{
			allLevelRings.Clear();
			allButtons.Clear();
			firstTimeOnly = false;
		}
		if (BalaLevelParserXML.xmlDoc != null)
		{
			print("updating buttons....");
			updateButtons();
		}
		allLevelRings.Add(this);

	}
	void Update()
{
	
}
	public static List<GameObject> allButtons = new List<GameObject>();
	public static List<LevelManager> allLevelRings = new List<LevelManager>();

	public static bool firstTimeOnly = true;

	public void updateButtons()
	{
		print("updating buttons again.." + this.name);

		int i=0;
		for (i=0 ; i < this.gameObject.transform.childCount; i++)
		{
			if (this.gameObject.transform.GetChild(i).name.Contains("LVBtn"))
			{
				allButtons.Add(this.gameObject.transform.GetChild(i).gameObject);
				// allButtons holds the buttons numbered so far on this visit, so this button's level
				// is its count. For example, with 10 buttons on the first ring, the second ring's
				// first button reads "L 11" and loads level 11.
				this.gameObject.transform.GetChild(i).gameObject.GetComponentInChildren<TextMesh>().text = "L " + allButtons.Count;
				this.gameObject.transform.GetChild(i).gameObject.GetComponentInChildren<LoadThisLevel>().CurrentLevelNumber	= allButtons.Count;

				// allButtons counts buttons across all rings. Buttons beyond the available levels
				// get -1 and a hidden label.
				if (allButtons.Count > BalaLevelParserXML.currentLevelVo.totalAvailbleLevels)
				{
					this.gameObject.transform.GetChild(i).gameObject.GetComponentInChildren<LoadThisLevel>().CurrentLevelNumber = -1;
					this.gameObject.transform.GetChild(i).gameObject.GetComponentInChildren<TextMesh>().gameObject.SetActive(false);
				}
			}
		}

	}
}
