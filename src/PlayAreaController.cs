/*
 * Builds and animates the row of goal targets above the board. Awake hides every set and shuffles
 * the eleven characters among the sets' slots over several frames. One second later it shows only
 * the sets the current level needs, placed left to right in up to five slots. During play,
 * DamageSet and ChangeBoxesProgress shake, flash and break parts of a set. LFinishMoveCamera
 * pauses the game, sends the characters to DestinationPoint, and resumes three seconds later to
 * show level completion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayAreaController : MonoBehaviour {

	public static PlayAreaController mee = null;
	public  GameObject[] textLabels;
	public  GameObject[] pets;
	public  GameObject [] tickMarks;
	int pointToMove = 0;
	GameObject _MainCamera;
	int currentPet;
	bool isMoveCamIsRunning;
	public GameObject PlayAreaFade;
	public GameObject DestinationPoint;
	public TargetSet[] targetSets;
	public GameObject collapsEffect;
	/// <summary>
	/// Filled by PlacePetsRandomly: PtsPositions keeps the eleven slot positions and val the
	/// characters still to place. randomizePets removes one character from val on each pass until
	/// it is empty.
	/// </summary>
	public List< Vector3>  PtsPositions = new List<Vector3>();
	public List< GameObject> val = new List<GameObject>();
	Vector3 originalCamPos;
	public static bool destroyed = false;
	public GameObject boardToAnim, BoosterPaneltoAnim;
	
	Vector3 [] petPoses;
	/// <summary>
	/// X coordinates of the goal slots, left to right. posIndex is the next free slot, so a level
	/// can show at most five goals.
	/// </summary>
	float[] positions = {42, 64, 84, 104f, 124};
	int posIndex = 0;
	public GameManager gm;

	GameObject objToShake;
	int targSetIndex;

	[System.Serializable]
	public class TargetSet{
		public GameObject character;
		public GameObject set;
		public GameObject targetBoxes;
		public GameObject [] boxes;
		public Material targetMetrial;
	}
	
	/// <summary>
	/// HideAllSets runs before PlacePetsRandomly so petPoses holds the positions from before the
	/// shuffle. The layout is delayed one second so it runs after the shuffle coroutine has begun
	/// placing characters.
	/// </summary>
	void Awake () {
		destroyed = false;
		mee = this;
		_MainCamera = GameObject.FindWithTag("MainCamera");
		PlayAreaFade.SetActive(false);
		startingPos = gameObject.transform.localPosition;
		originalCamPos = transform.position;
		HideAllSets();
		PlacePetsRandomly();
		Invoke("ArrageTargetObjs",1f);
		
		// Objects on layer 16 stop colliding with one another; no other layer pair is changed.
		Physics.IgnoreLayerCollision(16, 16);
		
	}
	
	public void animateBoardBPanel()
	{
	}

	void HideAllSets(){
		petPoses = new Vector3[targetSets.Length];
		for (int i = 0; i < targetSets.Length; i++) {
			targetSets[i].set.SetActive(false);
			petPoses[i] = targetSets[i].character.transform.position;
		}
		// tickMarks is indexed up to textLabels.Length, so it must be at least as long.
		for (int i = 0; i < textLabels.Length; i++) {
			textLabels[i].SetActive(false);
			tickMarks[i].SetActive(false);
		}
	}
	
	void PlacePetsRandomly(){
		
		// Needs at least eleven target sets. Each character stays hidden until randomizePets
		// places it.
		for (int i = 0; i < 11; i++) {
			
			PtsPositions.Add(targetSets[i].character.transform.position);
			val.Add(targetSets[i].character);
			val[i].SetActive(false);
		}
		StartCoroutine(randomizePets());
	}
	
	IEnumerator randomizePets(){
		for (int i = 0; i < 11; i++) {
			// A zero wait still suspends until the next frame, so the shuffle is spread over
			// eleven frames.
			yield return new WaitForSeconds(0f);
			// Picks one of the characters still unplaced; on the third pass val holds nine, so
			// randVal is 0 to 8. The chosen one takes slot i's original position, becomes a child
			// of set i and replaces that set's character, so each set ends with exactly one
			// character.
			int randVal = Random.Range(0,val.Count);
			
			val[randVal].transform.position =  PtsPositions[i];
			val[randVal].transform.parent =  targetSets[i].set.transform;
			targetSets[i].character = val[randVal];
			val[randVal].SetActive(true);
			val.RemoveAt(randVal);
		}
	}

	void ArrageTargetObjs(){
		// Goals claim slots in a fixed order: score, chosen gem skins, rock, lock, frozen, shaded
		// panel, treasure. With a score goal, two gem skins and rocks, the sets land at x 42, 64,
		// 84 and 104 and the first four labels show. posIndex is never reset, so a second call
		// continues after the last slot used.
		if(BalaLevelParserXML.currentLevelVo.score > 0)
		{
			Transform _animalSet = targetSets[6].set.transform;
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}
		
		for(int i=0;i < PreGameBoard.targetObjSkinIndexes.Count;i++)
		{
			Transform _animalSet = targetSets[PreGameBoard.targetObjSkinIndexes[i]].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}
		
		if(BalaLevelParserXML.currentLevelVo.rockCount > 0)
		{
			Transform _animalSet = targetSets[8].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}

		if(BalaLevelParserXML.currentLevelVo.lockCount > 0)
		{
			Transform _animalSet = targetSets[9].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}
		if(BalaLevelParserXML.currentLevelVo.FrozenCount > 0)
		{
			Transform _animalSet = targetSets[10].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}

		// Uses set 6, the same set as the score goal; a level with both shows it once, in the score
		// goal's slot.
		if(BalaLevelParserXML.currentLevelVo.ShaddedpanelCount > 0 && !targetSets[6].set.activeSelf)
		{
			Transform _animalSet = targetSets[6].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}

		if(BalaLevelParserXML.currentLevelVo.treasuresCount > 0)
		{
			Transform _animalSet = targetSets[7].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}
	}
	
	public void ChangeBoxesProgress(int _targIndex, int boxIndex){
		// Unity compares a destroyed box as null, so a box already broken is skipped; a live one
		// breaks after one second.
		if(targetSets[_targIndex].boxes[boxIndex])
		{	
			StartCoroutine(destroyIt(targetSets[_targIndex].boxes[boxIndex].transform,1f));
		}
	}

	/// <summary>
	/// The checks are not exclusive, so the last matching name wins, and a name that matches none
	/// keeps the previous call's index. ApplyShake reads objToShake and targSetIndex when it fires,
	/// so a second call within the delay changes what the first one shakes.
	/// </summary>
	public void DamageSet(float _delay,string _name){
		Invoke("ApplyShake", _delay);
		objToShake = gameObject;
		
		if(_name.Contains("Orange_Gem"))
			targSetIndex = 4;
		if(_name.Contains("White_Gem"))
			targSetIndex = 0;
		if(_name.Contains("Yellow_Gem"))
			targSetIndex = 1;
		if(_name.Contains("Black_Gem"))
			targSetIndex = 2;
		if(_name.Contains("Red_Gem"))
			targSetIndex = 3;
		if(_name.Contains("Purple_Gem"))
			targSetIndex = 5;
		if(_name.Contains("Score"))
			targSetIndex = 6;
		if(_name.Contains("Frozen"))
			targSetIndex = 10;
		if(_name.Contains("Rock"))
			targSetIndex = 8;
		if(_name.Contains("Treasure"))
			targSetIndex = 7;
		if(_name.Contains("Lock"))
			targSetIndex = 9;
		RPlayer.obj.PlaySource3Clip(0,0);
		objToShake = targetSets[targSetIndex].targetBoxes;
		
		// AnimType is set back to 0 one second later by SetDefaultAnimState.
		targetSets[targSetIndex].character.GetComponent<Animator>().SetInteger("AnimType", 1);
		
		StartCoroutine(SetDefaultAnimState(targSetIndex));
	}

	IEnumerator SetDefaultAnimState(int _index)
	{
		
		yield return new WaitForSeconds(1f);
		
		
		targetSets[_index].character.GetComponent<Animator>().SetInteger("AnimType", 0);
	}
	
	void ApplyShake(){
		iTween.ShakePosition(objToShake, iTween.Hash("x", .8f,"y",.4f , "time",1, "delay", 0));
		// The color restored is the one read here, so a shake that fires while an earlier flash is
		// still running reads white or grey.
		Material mtrl = targetSets[targSetIndex].targetMetrial;
		Color _orgClr = mtrl.color;
		StartCoroutine(shakeSetColor(mtrl,_orgClr));
	}

	/// <summary>
	/// Flashes white and grey in 0.3 s steps, then orgClr is restored at 1.2 s. The material is
	/// shared, so every renderer using it flashes.
	/// </summary>
	IEnumerator shakeSetColor(Material mtrl,Color orgClr){
		mtrl.color = Color.white;
		yield return new WaitForSeconds(.3f);
		mtrl.color = Color.grey;
		yield return new WaitForSeconds(.3f);
		mtrl.color = Color.white;
		yield return new WaitForSeconds(.3f);
		mtrl.color = Color.grey;
		yield return new WaitForSeconds(.3f);
		mtrl.color = orgClr;
	}

	public void destroySet(int _index){
		// Set before the child check, so it becomes true even when nothing is left to break.
		destroyed = true;
		if (targetSets[_index].targetBoxes.transform.GetChildCount() < 1)
		{
			return;
		}
		Debug.Log("destroySet");
		if(targetSets[_index].targetBoxes){
			DestroyRow(targetSets[_index].targetBoxes,0.1f);
		}
		RPlayer.obj.PlaySource3Clip(1,0);
		
		RPlayer.obj.PlaySource5Clip(_index,0);
		targetSets[_index].character.GetComponent<Animator>().SetInteger("AnimType", 1);
	}

	public void showTheTargetPet(){
		iTween.MoveTo (gameObject, iTween.Hash ("Position", startingPos, "time", 3, "delay", 2, "isLocal", true, "easeType", iTween.EaseType.easeInOutQuart));
	}
	
	/// <summary>
	/// The move to (70,41,20) and the x move to DestinationPoint both start now on this object.
	/// OnTweenCompleteFun resumes play at 3 s, when the 3 s x move is due to end.
	/// </summary>
	public void LFinishMoveCamera ()
	{
		pauseTheGame();		
		
		Vector3 camPos;
		camPos = new Vector3(70,41,20);
		iTween.MoveTo (gameObject, iTween.Hash ("Position",camPos, "time", 1, "delay", 0f));
		
		Invoke("OnTweenCompleteFun",3);
		
		Vector3 rot = new Vector3(0,180,0);
		
		// Only active sets play AnimType 2, turn and break their boxes. Every character is sent to
		// DestinationPoint's x with its own 2.5 to 4 s duration, so they arrive staggered; y and z
		// are kept.
		for (int i = 0; i < targetSets.Length; i++) {
			if (targetSets[i].set.activeInHierarchy)
			{
				targetSets[i].character.GetComponent<Animator>().SetInteger("AnimType", 2);
				// A half turn about y, in degrees.
				targetSets[i].character.transform.rotation = Quaternion.Euler(rot);
				destroySet(i);
			}
			Vector3 _destPos = new Vector3(DestinationPoint.transform.position.x, targetSets[i].character.transform.position.y, targetSets[i].character.transform.position.z);
			iTween.MoveTo (targetSets[i].character, iTween.Hash ("Position", _destPos, "time", Random.Range(2.5f,4f), "delay", 0f, "easeType", iTween.EaseType.linear));
		}
		iTween.MoveTo (gameObject, iTween.Hash ("x", DestinationPoint.transform.position.x, "time", 3, "delay", 0f, "easeType", iTween.EaseType.linear));
	}
	
	void OnTweenCompleteFun(){
		continueGame();
		PopUpNavigator.obj.DelayToShowLevelComplete();
	}
	
	Vector3 startingPos;
	Vector3 wantedPos;
	
	void DestroyRow(GameObject obj,float _delay){
		// The array holds obj's own transform and its active children. With _delay 0.1 the pieces
		// break at 0.1, 0.2, 0.3 s and so on in hierarchy order, and any transform whose name
		// contains All is left in place.
		Transform[] _children = obj.GetComponentsInChildren<Transform>(false);
		float _compoundDelay = .1f;
		foreach (Transform _trnsm in _children) {
			if(_trnsm.name.Contains("All")) continue;
				
				StartCoroutine(destroyIt(_trnsm,_compoundDelay));
				_compoundDelay += _delay;
			
		}
	}
	
	IEnumerator destroyIt(Transform obj,float _delay){
		yield return new WaitForSeconds(_delay);
		// The effect is spawned even when obj no longer exists; in that case it stays at the
		// prefab's position.
		GameObject ps = (GameObject)Instantiate(collapsEffect);
		ps.SetActive(true);
		if(obj )
		{
			ps.transform.position = obj.position;
			Destroy(obj.gameObject);
		}
	}

	/// <summary>
	/// pauseTheGame and continueGame set the static GameManager.gamePaused and toggle the fade
	/// overlay together.
	/// </summary>
	void pauseTheGame(){
		GameManager.gamePaused = true;
		isMoveCamIsRunning = true;
		PlayAreaFade.SetActive(true);
	}

	void continueGame(){
		GameManager.gamePaused = false;
		PlayAreaFade.SetActive(false);
		isMoveCamIsRunning = false;
	}

}
