/*
 * Lays out the same goal row as PlayAreaController, paired with a camera-driven rescue sequence.
 * Awake plays anim, hides every set and lays out the level's goals at once rather than after a
 * delay. DamageSet and ApplyShake shake and flash a whole set, for gem and score names only.
 * moveCameraOld2 picks the next waypoint, shows rays over the current pet and starts JumpTo, which
 * lobs the pet's parent there while this object dollies back and forward; JumpTo then resumes the
 * game. FixedUpdate pushes the current pet down with extra gravity every physics step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayAreaController_OLD : MonoBehaviour {

	public static PlayAreaController_OLD mee;
	public  GameObject petRays;
	public  GameObject[] camWayPoints;
	public  GameObject[] textLabels;
	int pointToMove = 0;
	public GameObject rescueParachute;
	public GameObject pointToPlace;
	GameObject _MainCamera;
	int currentPet;
	public GameObject currentTheme;
	public Animation anim;
	public Animator[] pets;
	public GameObject fadeScreen;
	bool isMoveCamIsRunning;
	public GameObject PlayAreaFade;
	public GameObject boxesContainer;
	public GameObject ScoreObject;
	public GameObject[] boxes;
	public TargetSet[] targetSets;
	public ParticleSystem collapsEffect;
	int currentRowIndex = 4;

	float[] positions = {42, 64, 84, 104f, 124};
	int posIndex = 0;
	
	GameObject objToShake;
	int targSetIndex;

	int cycles;
	/// <summary>
	/// Viewport heights that CameraRescale tweens the camera between.
	/// </summary>
	float val1 = 0.65f;
	float val2 = 0.4f;
	/// <summary>
	/// Lob used by JumpTo: 15 units up over half of lobTime, then back down over the other half.
	/// </summary>
	float lobHeight = 15f;
	float lobTime = 1f;
	float limit = 0.01f;
	int cyclesToSleep = 10;
	float shakeAmount = 0.2f;

	[System.Serializable]
	public class TargetSet{
		public GameObject character;
		public GameObject set;
		public GameObject targetBoxes;
		public Material targetMetrial;
	}
	/// <summary>
	/// ArrageTargetObjs runs here with no delay, so currentLevelVo and the chosen skin indexes must
	/// already be set when this object wakes.
	/// </summary>
	void Awake () {
		mee = this;
		petRays.SetActive(false);
		anim.Play();
		_MainCamera = GameObject.FindWithTag("MainCamera");
		PlayAreaFade.SetActive(false);
		startingPos = gameObject.transform.localPosition;
		currentRowIndex = boxes.Length;
		HideAllSets();
		ArrageTargetObjs();
	}

	void HideAllSets(){
		for (int i = 0; i < targetSets.Length; i++) {
			targetSets[i].set.SetActive(false);
		}

		for (int i = 0; i < textLabels.Length; i++) {
			textLabels[i].SetActive(false);

		}
	}

	/// <summary>
	/// Same slot allocation as above, five slots. The rock, lock and treasure checks here run in a
	/// different order.
	/// </summary>
	void ArrageTargetObjs(){
		if(BalaLevelParserXML.currentLevelVo.score >0){
			Transform _animalSet = targetSets[6].set.transform;
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}
		for(int i=0;i < PreGameBoard.targetObjSkinIndexes.Count;i++){
			Transform _animalSet = targetSets[PreGameBoard.targetObjSkinIndexes[i]].set.transform;
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}

		if(BalaLevelParserXML.currentLevelVo.treasuresCount > 0){
			Transform _animalSet = targetSets[7].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}

		if(BalaLevelParserXML.currentLevelVo.rockCount > 0){
			Transform _animalSet = targetSets[8].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}

		if(BalaLevelParserXML.currentLevelVo.lockCount > 0){
			Transform _animalSet = targetSets[9].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}
		if(BalaLevelParserXML.currentLevelVo.FrozenCount > 0){
			Transform _animalSet = targetSets[10].set.transform;
			
			_animalSet.gameObject.SetActive(true);
			_animalSet.position = new Vector3(positions[posIndex], _animalSet.position.y, _animalSet.position.z);
			textLabels[posIndex].SetActive(true);
			posIndex++;
		}
	}

	/// <summary>
	/// Only gem colors and Score map to a set; any other name keeps the previous index. The whole
	/// set object shakes here, not its boxes.
	/// </summary>
	public void DamageSet(float _delay,string _name){
		Invoke("ApplyShake", _delay);
		Debug.Log("$$$ damage the color " + _name);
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
		objToShake = targetSets[targSetIndex].set;
	}
	
	void ApplyShake(){
		iTween.ShakePosition(objToShake, iTween.Hash("x", .8f,"y",.4f , "time",1, "delay", 0));
		Material mtrl = targetSets[targSetIndex].targetMetrial;
		Color _orgClr = mtrl.color;
		StartCoroutine(shakeSetColor(mtrl,_orgClr));
	}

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

	/// <summary>
	/// Breaks the boxes only, with no sound or animation.
	/// </summary>
	public void destroySet(int _index){
		if(targetSets[_index].targetBoxes){
			DestroyRow(targetSets[_index].targetBoxes,0.1f);
		}
	}

	public void showTheTargetPet(){
		iTween.MoveTo (gameObject, iTween.Hash ("Position", startingPos, "time", 3, "delay", 2, "isLocal", true, "easeType", iTween.EaseType.easeInOutQuart));
	}


	public void moveCameraOld1(){
	}

	public void moveCameraOld2(){
		// A request made while a move runs is not handled now: moveCamera is invoked in 6 s and
		// this call returns.
		if(isMoveCamIsRunning){
			Invoke("moveCamera",6);
			return;
		}
		GameManager.gamePaused = true;
		isMoveCamIsRunning = true;
		// Advances before it is used, so waypoint 0 is never a target, and pointToMove - 1 in the
		// later callbacks points at the pet just moved, the current pet.
		pointToMove ++;
		currentPet = pointToMove - 1;
		SomeEffect();
		Debug.Log("@@@@ *** camera is being moved");
		StartCoroutine(JumpTo(camWayPoints[pointToMove].gameObject.transform.position));
		// Both z targets come from the z at call time. From z 100 the object reaches 80 between 1
		// and 3 s, then moves forward to 91 between 3 and 5 s.
		iTween.MoveTo (gameObject, iTween.Hash ("z", gameObject.transform.localPosition.z - 20, "time", 2, "delay", 1 , "isLocal", true));
		iTween.MoveTo (gameObject, iTween.Hash ("z", gameObject.transform.localPosition.z - 9, "time", 2, "delay", 3 , "isLocal", true));
	}

	public void moveCamera(){
	}

	void GotoNormalState(){
		pets[currentPet].SetInteger("AnimType", 0);
		continueGame();
	}
	
	/// <summary>
	/// Play resumes and level completion is shown at 3 s, 0.2 s into the 1 s move back by 30 that
	/// starts at 2.8 s.
	/// </summary>
	public void LFinishMoveCamera ()
	{
		GameManager.gamePaused = true;
		isMoveCamIsRunning = true;
		PlayAreaFade.SetActive(true);
		iTween.MoveTo (gameObject, iTween.Hash ("z",gameObject.transform.position.z -30, "time", 1, "delay", 2.8f));
		Invoke("OnTweenCompleteFun",3);
	}

	void ShowWalkState(){
		pets[currentPet].SetInteger("AnimType", 2);
	}
	
	void OnTweenCompleteFun(){
		continueGame();
		PopUpNavigator.obj.DelayToShowLevelComplete();
	}
	
	Vector3 startingPos;
	Vector3 wantedPos;
	

	void DestroyRow(GameObject obj,float _delay){
		// Without an argument GetComponentsInChildren skips inactive children but includes obj
		// itself. Pieces break 0.1 s apart.
		Transform[] _children = obj.GetComponentsInChildren<Transform>();
		float _compoundDelay = .1f;
		foreach (Transform _trnsm in _children) {
			if(_trnsm.name.Contains("All")) continue;
				
				StartCoroutine(destroyIt(_trnsm,_compoundDelay));
				_compoundDelay += _delay;

		}
	}

	IEnumerator destroyIt(Transform obj,float _delay){
		yield return new WaitForSeconds(_delay);
		GameObject ps = (GameObject)Instantiate(collapsEffect.gameObject);
		ps.SetActive(true);
		// obj's position is read without a check, so obj must still exist when the delay ends.
		ps.transform.position = obj.position;
		Destroy(obj.gameObject);
	}

	/// <summary>
	/// Shrinks the viewport height from 0.65 to 0.4 over 2 s while raising this object 30 units,
	/// holds for 7 s, then reverses both. The return target is computed at 7 s from the y reached
	/// then, so the object lands back where it started only if the rise had finished.
	/// </summary>
	IEnumerator CameraRescale ()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", val1, "to", val2, "onupdate", "ValueOnUpdate", "time", 2, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(gameObject, iTween.Hash("Position",new Vector3(gameObject.transform.position.x,gameObject.transform.position.y + 30,gameObject.transform.position.z), "time", 2, "delay", 0));
		yield return new WaitForSeconds(7);
		iTween.ValueTo(gameObject, iTween.Hash("from", val2, "to", val1, "onupdate", "ValueOnUpdate", "time", 2, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(gameObject, iTween.Hash("Position",new Vector3(gameObject.transform.position.x,gameObject.transform.position.y -30,gameObject.transform.position.z), "time", 2, "delay", 0));

	}
	private void ValueOnUpdate (float newValue)
	{
		// Full width and anchored at the bottom; only the height follows the tween.
		_MainCamera.GetComponent<Camera>().rect = new Rect(0,0,1,newValue);
	}




	void continueGame(){
		GameManager.gamePaused = false;
		PlayAreaFade.SetActive(false);
		isMoveCamIsRunning = false;
	}

	void fadeAnim(){
	}

	/// <summary>
	/// stopAnim, rescuePetFun and removePet index by pointToMove - 1, which equals currentPet after
	/// moveCameraOld2, so that method must have run at least once.
	/// </summary>
	void stopAnim(){
		pets[pointToMove -1].SetInteger("Rescued", 0);
		pets[pointToMove -1].transform.position = pointToPlace.transform.position;
		iTween.FadeFrom (fadeScreen, iTween.Hash ("a", 1, "time", 2, "delay", 0f));
	}

	void rescuePetFun(){
		// The pet rides the parachute for one second, then removePet detaches it to the scene
		// root.
		pets[pointToMove -1].transform.parent = rescueParachute.transform;
		Invoke("removePet",1);
	}

	void removePet(){
		pets[pointToMove -1].transform.parent = null;
	}

	/// <summary>
	/// Timeline from the call: turn to y 90 at 1 s, Rescued 1 and the lob at 3 s, Rescued 0 and the
	/// game resumed at 4 s, turn to y 150 at 6 s. The parent fades between 6 and 6.5 s and then
	/// CleanUp is sent.
	/// </summary>
	public IEnumerator JumpTo(Vector3 pos) {

		yield return new WaitForSeconds(1);
		iTween.RotateTo (pets[currentPet].gameObject, iTween.Hash ("y", 90, "time", 1));
		Debug.Log("||||||| yield 1");
		yield return new WaitForSeconds(2);
		Debug.Log("||||||| yield 2");
		pets[currentPet].SetInteger("Rescued", 1);
		
		GameObject _pet = pets[currentPet].gameObject;
		// The pet's own rise and fall, added to its parent's straight move to pos, traces an arc
		// that lands after lobTime.
		iTween.MoveBy(_pet, iTween.Hash("y", lobHeight, "time", lobTime/2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(_pet, iTween.Hash("y", -lobHeight, "time", lobTime/2, "delay", lobTime/2, "easeType", iTween.EaseType.easeInCubic));

		GameObject gobParent = _pet.transform.parent.gameObject;
		iTween.MoveTo(gobParent, iTween.Hash("position", pos, "time", lobTime, "easeType", iTween.EaseType.linear));
		iTween.FadeTo(gobParent, iTween.Hash("delay", 3, "time", 0.5, "alpha", 0, "onComplete", "CleanUp"));
		yield return new WaitForSeconds(1);
		Debug.Log("||||||| yield 3");
		pets[currentPet].SetInteger("Rescued", 0);
		Invoke("rotateIT",2);
		continueGame();
	}

	void rotateIT(){
		iTween.RotateTo (pets[currentPet].gameObject, iTween.Hash ("y", 150, "time", 1));
	}

	void SomeEffect(){
		PlayAreaFade.SetActive(true);
		petRays.transform.parent =  pets[currentPet].transform.parent;
		// Vector3.back is (0,0,-1), so subtracting it times 6 places the rays 6 units along +z
		// from the pet; they hide after 2 s.
		petRays.transform.position = pets[currentPet].gameObject.transform.position - (Vector3.back * 6);
		petRays.SetActive(true);
		Invoke("DeactivePetRays",2);
	}
	
	void DeactivePetRays(){
		petRays.SetActive(false);
	}

	void FixedUpdate()
	{
		// With the default force mode, gravity times mass times 5 adds five times gravity as
		// acceleration, on top of the body's own gravity if it uses gravity. It acts on
		// pets[currentPet], which is index 0 until a move runs, and needs a Rigidbody there.
		pets[currentPet].GetComponent<Rigidbody>().AddForce(Physics.gravity * 5 * pets[currentPet].GetComponent<Rigidbody>().mass);
	}
}
