using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The target colours on the pre-level board. Sits on the board (BeforeLevelBoard's object or a
/// child of it): each time the board shows it takes the level's target colours and shows an icon
/// for each. Awake stores the newest instance in the static mee.
/// </summary>
public class PreGameBoard : MonoBehaviour {

	public static PreGameBoard mee;

	/// <summary>
	/// The shown level's target colours. destroyTargets leaves it, so the game scene's
	/// PlayAreaController can place a goal set for each.
	/// </summary>
	public static List<int> targetObjSkinIndexes = new List<int>();

	/// <summary>
	/// One icon prefab a colour, indexed by colour.
	/// </summary>
	public GameObject[] targetIcons;

	/// <summary>
	/// The first icon goes here and each next one spacing further right, as children of it.
	/// </summary>
	public Transform iconsPlace;
	public float spacing = 1.5f;

	List<GameObject> shownIcons = new List<GameObject>();

	void Awake()
	{
		mee = this;
	}

	void OnEnable()
	{
		// Icons of a board shown before are replaced, not added to.
		destroyTargets();
		targetObjSkinIndexes.Clear();
		targetObjSkinIndexes.AddRange(BalaLevelParserXML.currentLevelVo.targetColours);
		for (int i = 0; i < targetObjSkinIndexes.Count; i++)
		{
			GameObject icon = (GameObject)Instantiate(targetIcons[targetObjSkinIndexes[i]], iconsPlace.position + new Vector3(i * spacing, 0, 0), Quaternion.identity);
			icon.transform.parent = iconsPlace;
			shownIcons.Add(icon);
		}
	}

	/// <summary>
	/// Removes the icons; targetObjSkinIndexes stays.
	/// </summary>
	public void destroyTargets()
	{
		foreach (GameObject icon in shownIcons)
			Destroy(icon);
		shownIcons.Clear();
	}
}
