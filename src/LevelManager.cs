using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{

	public static LevelManager mee;
	
	void Start()
{
		mee = this;
		// firstTimeOnly is static, so only the first Start clears the static lists and numbers
		// buttons. Later rings only register themselves.
		if (firstTimeOnly)
		{
			allLevelRings.Clear();
			allButtons.Clear();
			firstTimeOnly = false;
			if (DrasaVia.xmlDoc != null)
			{
				print("updating buttons....");
				updateButtons();
			}
		}
		allLevelRings.Add(this);

	}
	void Update()
{
	
}
	public static List<GameObject> allButtons = new List<GameObject>();
	public static List<LevelManager> allLevelRings = new List<LevelManager>();

	public static bool firstTimeOnly = true;
	public static int myv = 0;

	public void updateButtons()
	{
		print("updating buttons again.." + this.name+ " andv="+myv );

		int i=0;
		for (i=0 ; i < this.gameObject.transform.childCount; i++)
		{
			if (this.gameObject.transform.GetChild(i).name.Contains("LVBtn"))
			{
				allButtons.Add(this.gameObject.transform.GetChild(i).gameObject);
				// The label continues from myv, the previous ring's child count, but
				// CurrentLevelNumber uses only the local index. For example, with myv 10, child 3
				// reads "L 14" and loads level 4.
				this.gameObject.transform.GetChild(i).gameObject.GetComponentInChildren<TextMesh>().text = "L " + (i+myv+1);
				this.gameObject.transform.GetChild(i).gameObject.GetComponentInChildren<LoadThisLevel>().CurrentLevelNumber	= i + 1;

				// allButtons counts buttons across all rings. Buttons beyond the available levels
				// get -1 and a hidden label.
				if (allButtons.Count > DrasaVia.currentLevelVo.totalAvailbleLevels)
				{
					this.gameObject.transform.GetChild(i).gameObject.GetComponentInChildren<LoadThisLevel>().CurrentLevelNumber = -1;
					this.gameObject.transform.GetChild(i).gameObject.GetComponentInChildren<TextMesh>().gameObject.SetActive(false);
				}
			}
		}
			myv=i;

	}
}
