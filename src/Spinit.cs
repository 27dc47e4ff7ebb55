/*
 * Runs a six-slice prize wheel. initall uses the saved SpinCount to choose which of the two spin
 * buttons looks enabled, runSpinWheel starts a spin, Update turns the wheel each frame until it
 * stops, and showFinalSpin maps the resting angle to a prize. The fields spinState, speed,
 * spinActive and wheelIdlePos carry the state between these steps: spinState 0 speeds up, 1 slows
 * down and 2 is idle. Prizes either add coins in PlayerPrefs under StoreManager.KEY_COINS or add
 * boosters through StoreManager, and closeSpinFinalDisplay shrinks the result panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spinit : MonoBehaviour {
	private float speed;
	private GameObject spinpopup;
	private int spinAngle;
	private int spinState;
	public static int spincount;
	/// <summary>
	/// Set to the latest instance in Awake, so other scripts can reach the wheel through it.
	/// </summary>
	public static Spinit mee;
	public GameObject spinBtn;
	public GameObject spinAgainBtn;
	private bool wheelIdlePos;
	private bool spinActive;
	public Sprite[] spinBonusObjList;
	public GameObject spinFianlObj;
	public GameObject spinFinalBonusObj;
	public GameObject spinRotObj;
	public GameObject spinTransBG;
	public TextMesh spinFinalBonusObjName;
	public TextMesh spinFinalTxt1;
	public TextMesh spinFinalTxt2;
	public TextMesh spinFinalTxt3;
	public TextMesh totalCoins ;
	/// <summary>
	/// Number of wheel slices; getangle divides 360 by it, giving 60 degrees per slice.
	/// </summary>
	int maxparts=6;
	int anglemin;
	int anglemax;
	int partnum;
	int sliceAngle;
	void Awake()
	{
		mee=this;
	}
	void Start () {


		 
		initall();
	
		// Turns spinRotObj one full turn every 20 seconds, forever and at a steady rate, whatever
		// the spin state.
		iTween.RotateBy(spinRotObj,iTween.Hash("z",-1,"time",20f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}

	public void initall()
	{
		wheelIdlePos=true;
		spinAngle=0;
		UnityEngine.PlayerPrefs.GetInt("SpinCount",spincount);
		
		print(UnityEngine.PlayerPrefs.GetInt("SpinCount",spincount)+"==spinnum");
		// This speed is reset when runSpinWheel starts a spin, so it only matters if Update runs
		// with spinState at 0 or 1 before then.
		speed=0.005f+ Random.Range (2f,6f);
		spinpopup=GameObject.Find ("spinpopup");
		// With no saved spin, or after checkhours has reset it to 0, the spin button is solid,
		// spin-again is dimmed and spinning is allowed.
		if(UnityEngine.PlayerPrefs.GetInt("SpinCount",spincount)<=0)
		{
			iTween.FadeTo(spinBtn,iTween.Hash("alpha",1f,"time",0.1f));
			iTween.FadeTo(spinAgainBtn,iTween.Hash("alpha",0.5f,"time",0.1f));
			spinActive=true;
		}
		else
		{
			spincount = UnityEngine.PlayerPrefs.GetInt("SpinCount",spincount);
			iTween.FadeTo(spinBtn,iTween.Hash("alpha",0.5f,"time",0.1f));
			iTween.FadeTo(spinAgainBtn,iTween.Hash("alpha",1f,"time",0.1f));
			spinActive=false;
		}
		// spinState 2 means idle; Update only rotates the wheel in states 0 and 1.
		spinState=2;
	}
	/// <summary>
	/// Clearing SpinCount makes the next initall enable the spin button again.
	/// </summary>
	void checkhours()
	{
		UnityEngine.PlayerPrefs.SetInt("SpinCount",0);
	}

	public void findAngle()
	{
		// eulerAngles.z is read as whole degrees, the same value Update matches against the slice
		// ranges.
		spinAngle= Mathf.RoundToInt(Mathf.Round(spinpopup.transform.eulerAngles.z));
		print ("---------- spin Angle:::"+spinAngle);
		
	}
	public void purchaseSpin()
	{
		if(!spinActive)
		{
			
		}
	}
	public void runSpinWheel(int spinType)
	{
		print ("runSPinWheel:::"+wheelIdlePos+"::"+spinActive);
		// Both flags must be set. wheelIdlePos is cleared while a spin runs and restored by
		// closeSpinFinalDisplay, and spinActive is cleared here.
		if(wheelIdlePos && spinActive)
		{
			print ("run spin wheel");

			if(spincount==0)
			{
				print ("---------- spinCount---------");



				// Sent only while spincount is still 0, before the increment below.
				gameObject.SendMessage ("NewAcheivement");
			
			}

			print ("----------- start rotating spin--------::"+spinState);
			if(spinState==2)
			{
				spincount++;
				// Keeps the static counter at 10 at most, no matter how many spins follow.
				if(spincount>=10)
				{
				   spincount=10;
				}
				UnityEngine.PlayerPrefs.SetInt("SpinCount",1);
				iTween.FadeTo(spinBtn,iTween.Hash("alpha",0.5f,"time",0.5f));
				iTween.FadeTo(spinAgainBtn,iTween.Hash("alpha",1f,"time",0.5f));
				// Start speed is between 3 and 7 degrees per frame, and Update adds 0.03 per frame
				// until it reaches 4.
				speed=1.0f+ Random.Range (2f,6f);
				spinState=0;
				spinActive=false;
				wheelIdlePos=false;
			}
			print ("----------- start rotating spin 22--------::"+spinState);

		}
		
	}
	int getangle(int part)
	{
		// With 6 parts each slice is 60 degrees: part 2 gives 120, and getangle2(2) gives its end,
		// 180.
		sliceAngle=(360/maxparts)*part;
		return sliceAngle;
	}
	int getangle2(int part)
	{
		sliceAngle=(360/maxparts)*(part+1);
		return sliceAngle;
	}
	/// <summary>
	/// Speeds are degrees per frame. From 3.0 it takes about 34 frames to pass 4, then 400 frames
	/// at -0.01 each to reach 0. The checks run in sequence, so the frame that switches to state 1
	/// also runs the state-1 rotation.
	/// </summary>
	void Update () {

		if(spinState==0)
		{
			spinpopup.transform.Rotate (0,0,-(speed));
			speed=speed+0.03f;
			if(speed>=4)
			{
				spinState=1;
			}
		}
		if(spinState==1)
		{
			spinpopup.transform.Rotate (0,0,-(speed));
			speed-=0.01f;
		}
		// The first frame where speed drops to 0 or below ends the spin once; spinState 2 keeps
		// later frames out.
		if(speed<=0 && spinState!=2)
		{
			speed=0;
			spinState=2;
			spinAngle= Mathf.RoundToInt(Mathf.Round(spinpopup.transform.eulerAngles.z));
			print ("---------- spin Angle:::"+ Mathf.RoundToInt(Mathf.Round(spinpopup.transform.eulerAngles.z)));

			// Passes 0 to 5 set a range for slices 0 to 5 and pass 6 checks the slice that wraps
			// past 0; each returns on a match, so the loop stops after the first hit.
			for(partnum=0;partnum<=maxparts;partnum++)
			{
				if(partnum==0)
				{
					anglemin=54;
					anglemax=102;

				}
				else if(partnum==1)
				{
					anglemin=103;
					 anglemax=122;
				}
				else if(partnum==2)
				{
					 anglemin=123;
					anglemax=158;
				}
				else if(partnum==3)
				{
					anglemin=159;
					anglemax=224;
				}
				else if(partnum==4)
				{
					anglemin=225;
					anglemax=258;
				}
				else if(partnum==5)
				{
					anglemin=259;
					anglemax=323;
				}

				if(partnum<maxparts)
				{
					if((spinAngle>=anglemin) && (spinAngle<=anglemax))
					{
						print ("---------spin complete partnum 111-----------"+partnum+"::spinANgle:"+spinAngle+"::angleMin::"+anglemin+"::angleMax::"+anglemax);
						// showFinalSpin may replace partnum with its own 60-degree lookup.
						showFinalSpin(partnum);
						
						return;
					}
				}
				else
				{
					// Pass 6: angles 324 to 360 and 0 to 53.
					if(((spinAngle>=324) && (spinAngle<=360))||((spinAngle>=0) && (spinAngle<=53)))
					{
						print ("---------spin complete partnum 222------------"+partnum);
						
						showFinalSpin(partnum);
						return;
					
					}

				}
			}
			
		}
	}
	public void showFinalSpin(int bonusIndex)
	{
		spinFinalTxt1.gameObject.SetActive(true);
		spinFinalTxt2.gameObject.SetActive(true);
		spinFinalTxt3.gameObject.SetActive(true);
		spinRotObj.SetActive(true);
		print ("bonus Index"+bonusIndex);
		int totCoins;
		float angle = spinAngle;

		// The sprite is set from the passed index here and set again after the angle lookup below.
		spinFinalBonusObj.GetComponent<SpriteRenderer>().sprite=spinBonusObjList[bonusIndex];
		spinTransBG.SetActive(true);
		iTween.ScaleTo(spinFianlObj,iTween.Hash("x",1f,"y",1f,"time",0.3f,"easetype",iTween.EaseType.spring));
		print ("wheel idelPos::"+wheelIdlePos);
		// The passed index is overwritten by the angle in 60-degree bands, so 130 gives 2. Angles
		// in no band (0, 60, 120, 180, 240, 300, 360) keep the passed index, so index 6 survives
		// only at 0 or 360.
		if(angle<60f && angle>0f)
		{
			bonusIndex=0;
		}
		if(angle<120 && angle>60)
		{
			bonusIndex=1;
		}
		if(angle<180 && angle>120)
		{
			bonusIndex=2;
		}
		if(angle<240 && angle>180)
		{
			bonusIndex=3;
		}
		if(angle<300 && angle>240)
		{
			bonusIndex=4;
		}
		if(angle<360 && angle>300)
		{
			bonusIndex=5;
		}
			
		print ("spinpopup rotation "+spinpopup.transform.rotation.z+"and bonus Index "+bonusIndex);
			spinFinalBonusObj.GetComponent<SpriteRenderer>().sprite=spinBonusObjList[bonusIndex];
			switch(bonusIndex)
			{
				case 0:
					spinFinalBonusObjName.text="COLOR BOMB!";
				spinFinalTxt1.gameObject.SetActive(false);
				spinFinalTxt2.text="Congrats!";
				spinFinalTxt3.text="You got Color bombs";
				// Reads the saved coins, adds the prize and reads them again for the label: color
				// bomb gives 5, swap 20, free lifes 10.
				totCoins = UnityEngine.PlayerPrefs.GetInt(StoreManager.KEY_COINS,0);
				UnityEngine.PlayerPrefs.SetInt(StoreManager.KEY_COINS,totCoins+5);
				totCoins = UnityEngine.PlayerPrefs.GetInt(StoreManager.KEY_COINS,0);
				totalCoins.text=""+totCoins;
				
				
				break;
				case 1:
					spinFinalBonusObjName.text="DIAMOND!";
				spinFinalTxt1.gameObject.SetActive(false);
				spinFinalTxt2.text="Congrats!";
				spinFinalTxt3.text="You got a diamond";
					int noOfBoosters1 = UnityEngine.PlayerPrefs.GetInt(StoreManager.BOOSTER_KEY1);
					print("no of boosterkeys:::"+noOfBoosters1);
					// At 3 or more stored, returns before SET_BOOSTER1, so nothing is added and
					// the stack-full text shows.
					if(noOfBoosters1>=3)
					{
						spinFinalTxt2.gameObject.SetActive(false);
					spinFinalTxt3.text="Your Boombastic stack is full";
					
						return;
					}
					
				StoreManager.SET_BOOSTER1(noOfBoosters1+1);

				break;
				case 2:
					spinFinalBonusObjName.text="SWAP";
					spinFinalTxt1.gameObject.SetActive(false);
					spinFinalTxt2.text="Congrats!";
					spinFinalTxt3.text="You got free Swaps";
					totCoins = UnityEngine.PlayerPrefs.GetInt(StoreManager.KEY_COINS,0);
					UnityEngine.PlayerPrefs.SetInt(StoreManager.KEY_COINS,totCoins+20);
					totCoins = UnityEngine.PlayerPrefs.GetInt(StoreManager.KEY_COINS,0);
					totalCoins.text=""+totCoins;
					
					
					break;
				case 3:
					spinFinalBonusObjName.text="BOMB!";
					spinFinalTxt1.gameObject.SetActive(false);
					spinFinalTxt2.text="Congrats!";
					spinFinalTxt3.text="You got a free bomb";
					int noOfBoosters3 = UnityEngine.PlayerPrefs.GetInt(StoreManager.BOOSTER_KEY3);
					// A full stack of 3 returns early, so no bomb is granted.
					if(noOfBoosters3>=3)
					{
						spinFinalTxt2.gameObject.SetActive(false);
					spinFinalTxt3.text="swap booster stack is full";
					
						return;
					}

						StoreManager.SET_BOOSTER3(noOfBoosters3+1);
					break;
				case 4:
					spinFinalBonusObjName.text="ANCHOR";
					spinFinalTxt1.text="Congrats!";
					spinFinalTxt2.text="You got an anchor";
					spinFinalTxt3.text="spin again";
					// The anchor's spin again: the next runSpinWheel turns the wheel once it is idle.
					spinActive=true;
					break;
				case 5:
					spinFinalBonusObjName.text="FREE LIFES";
				spinFinalTxt1.gameObject.SetActive(false);
				spinFinalTxt2.text="Congrats!";
				spinFinalTxt3.text="You got free lifes";
					totCoins = UnityEngine.PlayerPrefs.GetInt(StoreManager.KEY_COINS,0);
					UnityEngine.PlayerPrefs.SetInt(StoreManager.KEY_COINS,totCoins+10);
					totCoins = UnityEngine.PlayerPrefs.GetInt(StoreManager.KEY_COINS,0);
					totalCoins.text=""+totCoins;
					
					break;
				// Reached only when the angle rested at 0 or 360; hides spinRotObj, which was
				// turned on at the top of this method.
				case 6:
					spinRotObj.SetActive(false);
					spinFinalBonusObjName.text="NO LUCK";
					spinFinalTxt1.text="Ooops!";
					spinFinalTxt2.text="Try your luck";
					spinFinalTxt3.text="in next spin";
					break;
				
			}
		
	}
	public void closeSpinFinalDisplay()
	{
		print ("spinCloseBtnCLicked");
			// Only marks the wheel idle; spinning again still needs spinActive, which only initall
			// and the anchor's spin again set back.
			wheelIdlePos=true;
		speed=0;
			// Shrinks the result panel to zero, the reverse of the spring scale-up in
			// showFinalSpin.
			iTween.ScaleTo(spinFianlObj,iTween.Hash("x",0,"y",0,"time",0.3f,"easetype",iTween.EaseType.easeInBack));
		
	}
	/// <summary>
	/// Hides the backdrop that showFinalSpin turns on; closeSpinFinalDisplay leaves it up.
	/// </summary>
	public void hideTransBG(){
		spinTransBG.SetActive(false);
	}
}
