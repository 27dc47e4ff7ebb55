/*
 * Loads a scene in two steps: LoadScene stores the target in statics and opens the Loading scene,
 * whose Awake then loads the target.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {
	
	public static string SceneToLoad=string.Empty;
	public static int SceneIndexToLoad;
	
	void Awake()
	{
		// A non-empty name wins; otherwise the index is used, which is scene 0 when none was set.
		if(SceneToLoad!=string.Empty)
		{
			Application.LoadLevel(SceneToLoad);
		}
		else
		{
			Application.LoadLevel(SceneIndexToLoad);
		}
		SceneToLoad = string.Empty;
		SceneIndexToLoad = 0;
	}
	
	public static void LoadScene(string sceneName)
	{
		SceneToLoad = sceneName;
		SceneIndexToLoad = 0;
		Application.LoadLevelAsync("Loading");
	}
	public static void LoadScene(int sceneNumb)
	{
		SceneToLoad = string.Empty;
		SceneIndexToLoad = sceneNumb;
		Application.LoadLevelAsync("Loading");
	}
}
