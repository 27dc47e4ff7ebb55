using UnityEngine;
using Parse;
using System.Collections.Generic;
using System.Threading.Tasks;

/// <summary>
/// Reads the Facebook-linked Parse users: their unlocked levels for the map and one level's scores
/// for the pre-level board's score slider. Awake stores the newest instance in the static obj.
/// </summary>
public class parseScoreLoaderScript : MonoBehaviour
{
	public static parseScoreLoaderScript obj;
	/// <summary>
	/// FBUserID to unlocked level of each Parse user who linked Facebook (the highest, if several
	/// users hold one id); replaced by each GetPlayersIDWithLevel.
	/// </summary>
	public static Dictionary<string, int> PlayersLevels = new Dictionary<string, int>();
	/// <summary>Copied once per score (the copy is switched on); a TextMesh in it shows the score.</summary>
	public FBTileDetails TilePrefab;
	public float TileSpacing = 1.2f;
	private List<FBTileDetails> tiles = new List<FBTileDetails>();
	/// <summary>Set by the query's continuation (off the main thread); Update lays the tiles out.</summary>
	private List<KeyValuePair<string, int>> loadedScores;

	void Awake()
	{
		obj = this;
	}

	public static Task GetPlayersIDWithLevel()
	{
		return ParseUser.Query.FindAsync().ContinueWith(t =>
		{
			Dictionary<string, int> levels = new Dictionary<string, int>();
			foreach (ParseUser u in t.Result)
			{
				if (!u.ContainsKey("FBUserID"))
					continue;
				string fbId = u.Get<string>("FBUserID");
				int level = u.ContainsKey(StoreManager.levelsUnlockedStr) ? u.Get<int>(StoreManager.levelsUnlockedStr) : 1;
				if (!levels.ContainsKey(fbId) || levels[fbId] < level)
					levels[fbId] = level;
			}
			PlayersLevels = levels;
		});
	}

	/// <summary>
	/// Loads the "level" + level scores of the users who linked Facebook, highest first; the next
	/// Update puts them on the score slider.
	/// </summary>
	public Task getAllScoresFromParse(int level)
	{
		string key = "level" + level;
		return ParseUser.Query.FindAsync().ContinueWith(t =>
		{
			List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();
			foreach (ParseUser u in t.Result)
			{
				if (u.ContainsKey("FBUserID") && u.ContainsKey(key))
					scores.Add(new KeyValuePair<string, int>(u.Get<string>("FBUserID"), u.Get<int>(key)));
			}
			scores.Sort((a, b) => b.Value.CompareTo(a.Value));
			loadedScores = scores;
		});
	}

	/// <summary>
	/// Replaces the slider's tiles with one per loaded score, left to right, each named after its
	/// FBUserID, and shows the slider at ScoreScrollerY.
	/// </summary>
	void Update()
	{
		if (loadedScores == null)
			return;
		List<KeyValuePair<string, int>> scores = loadedScores;
		loadedScores = null;

		foreach (FBTileDetails tile in tiles)
		{
			if (tile)
				Destroy(tile.gameObject);
		}
		tiles.Clear();

		Transform slider = SliderControlHorizontal.mee.transform;
		slider.gameObject.SetActive(true);
		slider.localPosition = new Vector3(slider.localPosition.x, SliderControlHorizontal.ScoreScrollerY, slider.localPosition.z);
		for (int i = 0; i < scores.Count; i++)
		{
			FBTileDetails tile = (FBTileDetails)Instantiate(TilePrefab);
			tile.name = scores[i].Key;
			tile.transform.parent = slider;
			tile.transform.localPosition = new Vector3(i * TileSpacing, 0, 0);
			tile.gameObject.SetActive(true);
			tile.GetComponentInChildren<TextMesh>().text = "" + scores[i].Value;
			tiles.Add(tile);
		}
	}
}
