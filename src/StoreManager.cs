using UnityEngine;
/// <summary>
/// Static front for coins, lives and three booster stacks kept in PlayerPrefs; the static fields
/// only cache the last value read.
/// </summary>
public class StoreManager : MonoBehaviour {
	
	public const int LOLIPOP_UNLOCK_LVL =   	0;
	public const int CHACOPLUS_UNLOCK_LVL = 	5;
	public const int GRID_UNLOCK_LVL =  		10;
	public const int MAGIC_UNLOCK_LVL =  		15;
	public const int SWAP_UNLOCK_LVL = 			20;
	
	public const string LOLIPOP_UNLOCK_LVL_STR = "IsLolipopUnlocked";
	public const string CHACOPLUS_UNLOCK_LVL_STR =	"IsChacoplusUnlocked";
	public const string GRID_UNLOCK_LVL_STR = "IsGridUnlocked";
	public const string MAGIC_UNLOCK_LVL_STR =  "IsMagicUnlocked";
	public const string SWAP_UNLOCK_LVL_STR = "IsSwapUnlocked";
	public const string COLORBOMB_UNLOCK_LVL_STR = "IsColorUnlocked";
	public const string VERTICAL_UNLOCK_LVL_STR = "IsVerticalUnlocked";
	public const string HORIZONTAL_UNLOCK_LVL_STR = "IsHorizontalUnlocked";
	public const string BEST_SCORES = "HighScore";
	public const string FBLOGIN_FIRSTTIME = "FBLoginForFirstTime"; 

	public static int NoOfLives = 0  ;

	#region FOR BOOSTER
		public static string BOOSTER_KEY1 = "myBoosterKey1";
		public static string BOOSTER_KEY2 = "myBoosterKey2";
		public static string BOOSTER_KEY3 = "myBoosterKey3";
	public static int isBooster1_selected =0;
	public static int isBooster2_selected =0;
	public static int isBooster3_selected =0;
		/// <summary>
		/// Its non-empty value marks that starting coins were already written.
		/// </summary>
		static string prev_saved_key = "PastryMania";
			
	#endregion
	
	public static string KEY_COINS = "GAMEKEY4COINS";
	public static string KEY_LIFES = "GAMEKEY4LIFES";
	
	/**PLZ ALwz USE Player PREF file While ACCESSING **/
	private static int coins=0;
	private static int lifes =0;
	private static bool temp=false;
	
	/** AMOUNT SETTING FOR RESPECTIVE PURCAHSE **/
	public static int moves_amt  = 25;
	public static int life_amt  =  100;
	public static int time_amt  =  25;
	public static int row_amt =  75;
	public static int column_amt  =  100;
	public static int colorBomb_amt =  125;
	public static int removeSingleEle_amt =  50;

	public static int lolypop_amt =  100;
	public static int magicball_amt =  100;
	public static int chocopluspwr_amt =  100;
	public static int freeswitch_amt =  100;
	public static int chocogrid_amt =  100;
	public static int colorchanger_amt =  100;

	///////////////////////COINS KEY SETTING//////////////////
	
	public static string LOLYPOP 	= "loly_pwr";
	public static string MAGICBALL 	= "magic_pwr";
	public static string ROCKET_H 	= "rocketH_pwr";
	public static string ROCKET_V	= "rocketV_pwr";
	public static string CHOCO_PLUS_PWR  = "chocoplus_pwr";
	public static string FREESWITCH = "freeSwitch_pwr";
	public static string CHOCOGRID = "chocogrid_pwr";
	public static string COLORCHANGER = "colorchanger_pwr";
	
	public static string levelstarsStr = "levelstarsdata_87";
	public static string levelsUnlockedStr = "levelsUnlock_87";

	
	public static string inboosterkey = "BOOSTERSPASTRY";
	
	/// <summary>
	/// The Awake here writes starting coins only once; later Awakes see the marker and leave coins
	/// alone.
	/// </summary>
	void Awake()
	{
		initKEYS();
	}
	
	/// <summary>
	/// persistentDataPath is read when this is read, not during static initialization, which the
	/// engine may run while it builds a scene, where it refuses engine calls.
	/// </summary>
	public static string APP_PERSISTENT_PATH { get { return Application.persistentDataPath +"/chocodata.xml"; } }
	
	
	public static void SetPrefs()
	{
		// A first run starts with level 1 unlocked.
		if(!PlayerPrefs.HasKey(levelsUnlockedStr))
		{
			//player has played game first time / no levels unlocked
			PlayerPrefs.SetInt(levelsUnlockedStr, 1);
		}

		//STORE THE BEST SCORES
		if(!PlayerPrefs.HasKey(BEST_SCORES)){
			// Builds an array of zeros sized to the level count and saves it, so later reads find
			// the key.
			int[] intArray = PlayerPrefsX.GetIntArray ( BEST_SCORES, 0, LevelController.TOTAL_LEVELS);
			PlayerPrefsX.SetIntArray (BEST_SCORES, intArray);
		}
		
	}
	
	//BOOSTER SAVE AND RETRIVE 
	
public static int[] getBoosterArray()
	{
		// A first run saves the default counts and returns them; later calls return whatever was
		// last saved.
		int[] arr = new int[]{};
		if(!PlayerPrefs.HasKey(inboosterkey))
		{
		      arr = new int[]{2,1,2,2,2,2,2,0};
			
			PlayerPrefsX.SetIntArray(inboosterkey,arr);
			
		}
		else{
		    arr = PlayerPrefsX.GetIntArray(inboosterkey);
		}
		return arr;
	}
	public static void saveBoosterArray(int[] arr)
	{
		PlayerPrefsX.SetIntArray(inboosterkey,arr);
	}
	////////////BOOSTER SAVE AND RETRIVE END////////////
	
	
	private static void initKEYS()
	{
		//init coins and save.
		if(PlayerPrefs.GetString(prev_saved_key) == string.Empty)
		{
			//set new coins amt.
			PlayerPrefs.SetInt(KEY_COINS,50);
			// Marks the initial 50 coins as given so later calls skip the reset.
			PlayerPrefs.SetString(prev_saved_key,"datasaved");
		}

	}
	
	
	#region COIN SAVE AND RETRIVAL
	
	
	//NEW IMPLEMENTATION  OF BOOSTERS . INSTEAD OF SAVING IN GAMEOBJECTS ->>WE SAVE THEM IN PLAYER PREFS. 
	//...................Player Pref allows to access data through out all other scenes ...........................................
	
	/**
	 * Way to access saved keys
	 */
	public static int GET_BOOSTER1_SAVED()
	{
		return PlayerPrefs.GetInt(BOOSTER_KEY1);
	}
	/// <summary>
	/// Set the specified num ( please set only up to 3 )
	/// </summary>
	/// <param name='num'>
	/// Number.
	/// </param>
		public static void SET_BOOSTER1(int num)
		{
			// Values above 3 are logged and dropped, leaving the old count; negative values are
			// not checked.
			if(num > 3)
			{
				Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
				return;
			}
			PlayerPrefs.SetInt(BOOSTER_KEY1,num);
					
		}
		public static void DEDUCT_A_BOOSTER1()
		{
			int _key1 = PlayerPrefs.GetInt(BOOSTER_KEY1);
			// Never drops the stack below zero.
			if(_key1 > 0) 
				_key1 --;
			PlayerPrefs.SetInt(BOOSTER_KEY1,_key1);
			
		}
	public static int GET_BOOSTER1_SELECTED()
	{
		int _selected_key=0;
		// Returns the stored count only while the booster is marked selected; otherwise zero.
		if(GET_BOOSTER1_SAVED() >0 && isBooster1_selected==1)
		{
			_selected_key = GET_BOOSTER1_SAVED();
		}
		return _selected_key;
	}
	////////////////////
	//booster2 saving
	////////////////////
		public static int GET_BOOSTER2_SAVED()
		{
			return PlayerPrefs.GetInt(BOOSTER_KEY2);
		}
		/// <summary>
		/// Set the specified num ( please set only up to 3 )
		/// </summary>
		/// <param name='num'>
		/// Number.
		/// </param>
		public static void SET_BOOSTER2(int num)
		{
			if(num > 3)
			{
				Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
				return;
			}
			PlayerPrefs.SetInt(BOOSTER_KEY2,num);
			
		}
		public static void DEDUCT_A_BOOSTER2()
		{
			int _key2 = PlayerPrefs.GetInt(BOOSTER_KEY2);
			if(_key2 > 0) 
				_key2 --;
			PlayerPrefs.SetInt(BOOSTER_KEY2,_key2);
			
		}
	public static int GET_BOOSTER2_SELECTED()
	{
		int _selected_key=0;
		if(GET_BOOSTER2_SAVED() >0 && isBooster2_selected==1)
		{
			_selected_key = GET_BOOSTER2_SAVED();
		}
		return _selected_key;
	}
	
////////////////////
//booster3 saving
////////////////////
		public static int GET_BOOSTER3_SAVED()
		{
			return PlayerPrefs.GetInt(BOOSTER_KEY3);
		}
		/// <summary>
		/// Set the specified num ( please set only up to 3 )
		/// </summary>
		/// <param name='num'>
		/// Number.
		/// </param>
		public static void SET_BOOSTER3(int num)
		{
			if(num > 3)
			{
				Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
				return;
			}
			PlayerPrefs.SetInt(BOOSTER_KEY3,num);
			
		}
		public static void DEDUCT_A_BOOSTER3()
		{
			int _key3 = PlayerPrefs.GetInt(BOOSTER_KEY3);
			if(_key3 > 0) 
				_key3 --;
			PlayerPrefs.SetInt(BOOSTER_KEY3,_key3);
			
		}
	public static int GET_BOOSTER3_SELECTED()
	{
		int _selected_key=0;
		if(GET_BOOSTER3_SAVED() >0 && isBooster3_selected==1)
		{
			_selected_key = GET_BOOSTER3_SAVED();
		}
		return _selected_key;
	}
	
	
	
	/**
	 * 
	 * 	COIN SAVING AND RETRIVAL
	 * 
	 * */

		
	public static int SHOWCOINS()
	{
		// Makes sure first-run coins exist before reading them.
		initKEYS();
		coins = PlayerPrefs.GetInt(KEY_COINS) ;
		return coins;
	}
	
	/**
	 *Coins and LIFES are same.But code may differ in future if necessary.BE TRUE WITH KEY. NOT TO CONFUSE people
	 */
	public static int SHOWLIFES()
	{
		lifes = PlayerPrefs.GetInt(KEY_LIFES) ;
		return lifes;
	}
	
	/**
	 * >>DANGER CODE>> its just NEVER USE
	 */
	public static void SETLIFES(int amount)
	{
		// Overwrites rather than adds; AddLifes adds to the stored value.
		lifes = amount ;
		PlayerPrefs.SetInt(KEY_LIFES , amount);
	}
		
	/**
	 * Responds with true or false. TRUE = CAN DEDUCT & FALSE = CANT DEDUCT
	 */
	public static bool GETMOVES()
	{
		// Each purchase wrapper returns true only when the coins were charged.
		return CHECK_COINS_AND_DEDUCT(moves_amt);
	}
	public static bool GETTIME()
	{
		return CHECK_COINS_AND_DEDUCT(time_amt);
	}
	public static bool GETLIVES()
	{
		return CHECK_COINS_AND_DEDUCT(life_amt);
	}
	public static bool GETROWCLEAR_BOOSTER()
	{
		return CHECK_COINS_AND_DEDUCT(row_amt);
	}
	public static bool GETCOLUMNCLEAR_BOOSTER()
	{
		return CHECK_COINS_AND_DEDUCT(column_amt);
	}
	public static bool  GETCOLOR_BOOSTER()
	{
		return CHECK_COINS_AND_DEDUCT(colorBomb_amt);
	}


	public static bool  GET_LOLYPOP()
	{
		return CHECK_COINS_AND_DEDUCT(lolypop_amt);
	}

	public static bool  GET_MAGICALBALL()
	{
		return CHECK_COINS_AND_DEDUCT(magicball_amt);
	}

	public static bool  GET_CHOCOPLUSPOWER()
	{
		return CHECK_COINS_AND_DEDUCT(chocopluspwr_amt);
	}

	public static bool  GET_FREESWITCH()
	{
		return CHECK_COINS_AND_DEDUCT(freeswitch_amt);
	}

	public static bool  GET_CHOCOGRID()
	{
		return CHECK_COINS_AND_DEDUCT(chocogrid_amt);
	}

	public static bool  GET_COLORCHANGER()
	{
		return CHECK_COINS_AND_DEDUCT(colorchanger_amt);
	}


	public static bool CHECK_COINS_AND_DEDUCT(int deductCoins)
	{
		bool canDeduct = false;
		// Reads the stored coins, falling back to the cached value if the key is missing. With 60
		// coins and a cost of 25, it saves 35 and returns true; with 20 it saves nothing and
		// returns false.
		coins = PlayerPrefs.GetInt(KEY_COINS , coins);
		if(coins >= deductCoins)
		{
			//HAVE COINS SO CAN DEDUCT
			canDeduct = true;
			coins -= deductCoins ;
			PlayerPrefs.SetInt(KEY_COINS , coins);
			ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED,null);
		}
		else
		{
			//NO COINS. so cannt deduct
			canDeduct = false;
		}
		return canDeduct; 
	}
	//SAVE COINS
	public static void SaveCoins(int _coins)
	{
		PlayerPrefs.SetInt(KEY_COINS , _coins);
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED,null);
	}
	public static  void AddLifes(int tlifes){
		PlayerPrefs.SetInt(KEY_LIFES , PlayerPrefs.GetInt(KEY_LIFES) + tlifes );
	}
	
	public static void AddCoins(int tcoins)
	{
		// Adds to the stored value, and the COINS_UPDATED event lets listeners refresh.
		coins = PlayerPrefs.GetInt(KEY_COINS) ;
		coins += tcoins;
		PlayerPrefs.SetInt(KEY_COINS , coins);
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED,null);
		gameConfigs.mee.jarToast (tcoins+" Coins Added Successfully..!");
		// The purchase counters are only incremented when a myPurchases object is present.
		if (GameConfigs2015.myPurchases != null){
			GameConfigs2015.myPurchases.Increment ("L" + BalaLevelParserXML.currentLevel);
			GameConfigs2015.myPurchases.Increment ("PTotal");
			GameConfigs2015.myPurchases.SaveAsync ();
		}
	}

	public static void removeCoins(int tcoins)
	{
		coins = PlayerPrefs.GetInt(KEY_COINS) ;
		// There is no floor here, so the stored coins can go negative.
		coins -= tcoins;
		PlayerPrefs.SetInt(KEY_COINS , coins);
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED,null);
		gemsLable.mee.showCoins();
	}

	#endregion
}
