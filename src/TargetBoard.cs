/*
 * Runs the pre-level target board. Awake frees memory, shows the coin total, hides the board and
 * sets the lock, plus and count visuals of the three boosters from unlocked levels and saved
 * stock. ShowElements resets the current level's data and loads board data into PregameValues. It
 * fills in level number, score and earned stars, then asks the score loader for the level's
 * scores. Booster choices live in StoreManager's static flags, which HideTarget, ClearData and
 * MoveTarget set to zero. The static obj gives other code the instance. Further methods slide a
 * Facebook popup and a purchase-success panel with iTween.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class TargetBoard : MonoBehaviour {
	private static string HintKEY="Hintkey";
	public GameObject LS_TargetBoard;
	public GameObject levelno_text;
	public GameObject starsShadow;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject TB_Close;
	public GameObject target_text;
	public GameObject target_Score;
	public GameObject  PlayButton;

	public GameObject FB_Share;
	public GameObject SelectBoosters;
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened board.
	/// </summary>
	public static TargetBoard obj;
	static GameManager gm
	{

		get
		{
			return JMFUtils.gm;
		}
	}
	public  int LevelNo;
	public GameObject SPIN_WHEEL;
	public GameObject Spinwheel_Btn;
	public GameObject BS_PlusImg1;
	public GameObject BS_PlusImg2;
	public GameObject BS_PlusImg3;

	public GameObject Booster1_plustext;
	public GameObject Booster2_plustext;
	public GameObject Booster3_plustext;
	public GameObject B_plus1;
	public GameObject B_plus2;
	public GameObject B_plus3;

	public GameObject Storepage;
	public GameObject LifesPage;
	
	public GameObject TotalCoins;

	public GameObject BlackImage;
	public GameObject PopupName;
	
	public GameObject Booster1_Lock;
	public GameObject Booster2_Lock;
	public GameObject Booster3_Lock;
	public GameObject Booster1_Unlock;
	public GameObject Booster2_Unlock;
	public GameObject Booster3_Unlock;
	
	public GameObject Buy_succesPage;

	public GameObject FreeCoinsImage;

	public static bool IsHelpShowing=false;
	
	public GameObject FBpopup;
	public GameObject loadingFrndsTxt;
	
	public SpriteRenderer popupBlackBg;
	/// <summary>
	/// Filled by ShowElements from getMyBoardColumnsData(1).
	/// </summary>
	public static List<int>[] PregameValues;
	void Start(){
		IsHelpShowing = false;
		BalaLevelParserXML.currentLevelVo.treasuresCount = 0;
		BalaLevelParserXML.currentLevelVo.treasuresonStage = 0 ;
		// Once the first Facebook login flag is 1, the free-coins image is hidden.
		if(PlayerPrefs.GetInt(StoreManager.FBLOGIN_FIRSTTIME) == 1)
		{
			if(FreeCoinsImage)
				FreeCoinsImage.SetActive(false);
		}
	}
	void Awake () {
		// Unloads unused assets and forces a garbage collection each time a board awakes.
		Resources.UnloadUnusedAssets();
		
		System.GC.Collect();
		ShuffleAnimation.Instance.Reset();
		TotalCoins.GetComponent<TextMesh>().text = ""+StoreManager.SHOWCOINS();
		obj = this;
		popupBlackBg.gameObject.SetActive(false);
	
		// The stars' parent is the board container; it stays hidden until ShowElements.
		star1.transform.parent.gameObject.SetActive(false);
		Booster1_plustext.SetActive(false);
		Booster2_plustext.SetActive(false);
		Booster3_plustext.SetActive(false);
		
		CheckBoosterUnlocks(); 
	}
	
	public void CheckBoosterUnlocks(){
		
		// Unlock thresholds are 5, 10 and 15 unlocked levels; e.g. at 12, boosters 1 and 2 unlock
		// and 3 stays locked. Each unlock also writes a marker string under the LcAnim key.
		if((PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)) >= 5){
			PlayerPrefs.SetString(LcAnim.booster1_unlock, "boosterunlocked");
			B_plus1.SetActive(true);
			Booster1_Unlock.SetActive(true);
			Booster1_Lock.SetActive(false);
		}
		else{
			B_plus1.SetActive(false);
			Booster1_Unlock.SetActive(false);
			Booster1_Lock.SetActive(true);
		} 
		
		if((PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)) >= 10){
			PlayerPrefs.SetString(LcAnim.booster2_unlock, "boosterunlocked");
			B_plus2.SetActive(true);
			Booster2_Unlock.SetActive(true);
			Booster2_Lock.SetActive(false);
		}
		else{
			B_plus2.SetActive(false);
			Booster2_Unlock.SetActive(false);
			Booster2_Lock.SetActive(true);
		} 
		if((PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)) >= 15){
			PlayerPrefs.SetString(LcAnim.booster3_unlock, "boosterunlocked");
			B_plus3.SetActive(true);
			Booster3_Unlock.SetActive(true);
			Booster3_Lock.SetActive(false);
		}
		else{
			B_plus3.SetActive(false);
			Booster3_Unlock.SetActive(false);
			Booster3_Lock.SetActive(true);
		} 
		
		
		// A plus image shows when stock is below one. Slot 2 reads booster 3's stock and slot 3
		// reads booster 2's, the same pairing the count labels below use.
		if(StoreManager.GET_BOOSTER1_SAVED()<1)
		{
			BS_PlusImg1.SetActive(true);
		}
		else
		{
			BS_PlusImg1.SetActive(false);
		}
		
		if(StoreManager.GET_BOOSTER3_SAVED()<1)
		{
			BS_PlusImg2.SetActive(true);
		}
		else
		{
			BS_PlusImg2.SetActive(false);
		}
		
		if(StoreManager.GET_BOOSTER2_SAVED()<1)
		{
			BS_PlusImg3.SetActive(true);
		}
		else
		{
			BS_PlusImg3.SetActive(false);
		}
		// Count labels are only switched on here; Awake hides them first, so empty stock leaves
		// them hidden.
		if(StoreManager.GET_BOOSTER1_SAVED()>0){
			Booster1_plustext.SetActive(true);
			obj.Booster1_plustext.GetComponent<TextMesh>().text = StoreManager.GET_BOOSTER1_SAVED().ToString();
		}
		if(StoreManager.GET_BOOSTER3_SAVED()>0){
			Booster2_plustext.SetActive(true);
			obj.Booster2_plustext.GetComponent<TextMesh>().text = StoreManager.GET_BOOSTER3_SAVED().ToString();
		}
		if(StoreManager.GET_BOOSTER2_SAVED()>0){
			Booster3_plustext.SetActive(true);
			obj.Booster3_plustext.GetComponent<TextMesh>().text = StoreManager.GET_BOOSTER2_SAVED().ToString();
		}
	}
	
	public void ShowFBpopup(){
	
		FBpopup.SetActive(true);
		// Slides the popup in to local y 1.5 over 0.2 s.
		iTween.MoveTo(FBpopup, iTween.Hash("y",1.5,"time",0.2,"islocal",true));
	}
	public void HideFbPopup(){
		// Snaps the popup back to y 16 at once before deactivating it; the invite popup then opens
		// after 1 s.
		iTween.MoveTo(FBpopup, iTween.Hash("y",16,"time",0,"islocal",true));
		FBpopup.SetActive(false);

		Invoke("ShowInvitePOpup", 1f);
	}

	void ShowInvitePOpup()
	{
		ExitPage.Obj.ShowInviteOnly ();
	}

	public void HideTarget(){
		StoreManager.isBooster1_selected=0;
		StoreManager.isBooster2_selected=0;
		Debug.Log("StoreManager.isBooster2_selected "+StoreManager.isBooster2_selected);
		StoreManager.isBooster3_selected=0;
		star1.transform.parent.gameObject.SetActive(false);
	}
	public void ClearData(){
		StoreManager.isBooster1_selected=0;
		StoreManager.isBooster2_selected=0;
		StoreManager.isBooster3_selected=0;

		if(SliderControlHorizontal.mee){
			SliderControlHorizontal.mee.HideMe();
		}
	}
	
	/// <summary>
	/// Expects a digit from '0' to '3'; any other char leaves the stars as they were.
	/// </summary>
	void DisplayStars(char num){
		
		if(num=='3')
		{
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
		}
		else if(num=='2')
		{
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(false);	
		}
		else if(num=='1')
		{
			star1.SetActive(true);
			star2.SetActive(false);
			star3.SetActive(false);
		}
		else if(num=='0')
		{
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
		}
	}
	
	void Resettarget(){

		BalaLevelParserXML.currentLevelVo.treasuresCount = 0;
		BalaLevelParserXML.currentLevelVo.treasuresonStage = 0 ;
		BalaLevelParserXML.currentLevelVo.score  = 0;
		BalaLevelParserXML.currentLevelVo.timebase  = 0;
		BalaLevelParserXML.currentLevelVo.FrozenCount = 0;
		BalaLevelParserXML.currentLevelVo.lockCount = 0;
		BalaLevelParserXML.currentLevelVo.ShaddedpanelCount = 0;
		BalaLevelParserXML.currentLevelVo.rockCount  = 0;

		BalaLevelParserXML.currentLevelVo.showhelp  = 0;

		ExtraPack.Switchfreely = false;
		Extrapack_btns.selectedPowerIs = string.Empty;
		// Resets moves to 200, along with the zeroed counters above.
		BalaLevelParserXML.currentLevelVo.moves = 200;
		BalaLevelParserXML.currentLevelVo.isGlassToBreak = false;
	
	BalaLevelParserXML.currentLevelVo.starsScoreNumber = 0;
	BalaLevelParserXML.currentLevelVo.starsGained = 0;
		
	}
	
	public void ShowElements(int no)
	{

		// Must run before the board data load so that load starts from cleared level values.
		Resettarget();//Initialisation
		LevelNo = no;
		PregameValues = BalaLevelParserXML.getMyBoardColumnsData (1);
		star1.transform.parent.gameObject.SetActive(true);
		levelno_text.GetComponent<TextMesh>().text = ""+no;
		
		if (BalaLevelParserXML.currentLevelVo.score.ToString() !=string.Empty)
			target_Score.GetComponent<TextMesh>().text = "Score " +BalaLevelParserXML.currentLevelVo.score;
		else
			target_Score.GetComponent<TextMesh>().text = "Score " +0;
		
		
		// The saved stars string holds one digit per level, read at currentLevel - 1. It is read
		// only for levels below the unlocked count; e.g. with 7 unlocked, level 3 reads index 2,
		// and newer levels show no stars.
		char[] saveCollectedStars =PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
		if ((BalaLevelParserXML.currentLevel) < PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr))
		{
			DisplayStars(saveCollectedStars[BalaLevelParserXML.currentLevel-1]);
		
		}	else
		{
			DisplayStars('0');	
		}


		// Resets the score list scroll to -1.6 before fetching scores for level no.
		if(parseScoreLoaderScript.obj){
			SliderControlHorizontal.ScoreScrollerY = -1.6f;
			parseScoreLoaderScript.obj.getAllScoresFromParse(no);
		}
	}

	public void HidePurchaseDonePage(){
	}
	
	
	public void ShowPurchaseDonePage(){
	}

	public void ShowStorepage(){
	}
	
	public void MoveTarget(){
		StoreManager.isBooster1_selected =0;
		StoreManager.isBooster2_selected =0;
		StoreManager.isBooster3_selected =0;
	}
	
	
	public void showAndHideSucessPop(){
		// Slides the panel to x 14.8 over 1 s, then back to 0 after a 2 s delay.
		iTween.MoveTo(Buy_succesPage, iTween.Hash("x",14.8f,"time", 1));
		iTween.MoveTo(Buy_succesPage, iTween.Hash("x",0f,"time", 0.5f,"delay",2));
	}
	

	
	
}
