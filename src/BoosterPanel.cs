/*
 * Offers three boosters (ColorBomb, HR_Power, VR_Power) before a level. If the player already
 * holds the tapped booster, DisplayBooster toggles its selection through SelectedBoosterAnim. If
 * none are held, it opens this panel with that booster's icon, description and title and freezes
 * camera scrolling. PurchaseBooster then spends 25 coins for three of the booster or routes the
 * player to the store, and HidePanel closes the panel. The static selectedButton carries the
 * choice from DisplayBooster to PurchaseBooster.
 */
using UnityEngine;

public class BoosterPanel : MonoBehaviour {

	public GameObject bg,closebtn,boostername_title;
	public GameObject booster1,booster2,booster3;
	public TextMesh boosterDetails;

	public static BoosterPanel obj;

	public GameObject TotalCoins;

	private Vector3 originalPos;
	public GameObject[] allObjs;
	private float delay;
        
    /// <summary>
    /// Static, so the last booster shown stays chosen across openings until DisplayBooster sets it
    /// again.
    /// </summary>
    static public string selectedButton = string.Empty;
	
	/// <summary>
	/// Indexed as DisplayBooster uses it: 0 for ColorBomb, 1 for VR_Power (column), 2 for HR_Power
	/// (row).
	/// </summary>
	private string [] details= { "Removes all same color shells", "Clears a column of shells","Clears a row of shells"};

	public float delayInc = 0.08f;
	public float time = 0.5f;

	public void ShowPanel() {
		RPlayer.obj.PlayClip(0, 1000);
		gameObject.SetActive(true);
	}

	/// <summary>
	/// isPurchased shows the purchase-done page. isOpenedBuyCoins is true when PurchaseBooster
	/// sends the player to the store, which skips restoring camera scrolling. The panel closes in
	/// every case.
	/// </summary>
	public void HidePanel(bool isPurchased,bool isOpenedBuyCoins) {
		if(isPurchased)
		{
			TargetBoard.obj.ShowPurchaseDonePage();
		}
		
		if(!isOpenedBuyCoins)
		{
			// Invoke by name calls showpopup after 0.1s, turning camera scrolling back on if a
			// SliderControlHorizontal exists.
			Invoke("showpopup",0.1f);
		}
		OnClose();
	}

    public void  showpopup()
    {
		if(SliderControlHorizontal.mee){
			print ("---|| IsScrollCameraActive activated");
			SliderControlHorizontal.mee.IsScrollCameraActive = true;
		}

    }
    /// <summary>
    /// Invoked one second after a failed purchase, once the panel and target board have begun
    /// closing.
    /// </summary>
    void Showstore() 
    {       
        TargetBoard.obj.ShowStorepage();
		gempPopUi.mee.showPopup();

    }

	public void PurchaseBooster() 
    {  
        print(selectedButton + ":= selectedButton");
		// coins is read once, decremented locally and written back by SaveCoins.
		int coins = StoreManager.SHOWCOINS();
        TotalCoins.GetComponent<TextMesh>().text = StoreManager.SHOWCOINS().ToString();
 
        if (selectedButton == "ColorBomb") 
        {
           
                // A purchase needs at least 25 coins and none of that booster held; for example,
                // 40 coins and 0 held leave 15 coins and 3 boosters. Any other case goes to the
                // store path.
                if ((coins >= 25) && (StoreManager.GET_BOOSTER1_SAVED() <= 0))
                {
                    
                    coins -= 25;                
                    StoreManager.SET_BOOSTER1(3);
                    StoreManager.SaveCoins(coins);
                    // Swaps the target board's plus icon for text showing the new count.
                    TargetBoard.obj.BS_PlusImg1.SetActive(false);
					TargetBoard.obj.Booster1_plustext.SetActive(true);
					TargetBoard.obj.Booster1_plustext.GetComponent<TextMesh>().text=StoreManager.GET_BOOSTER1_SAVED().ToString();
                    obj.HidePanel(true,false);
                    
                  
                }
                else
                {
                    obj.HidePanel(false, true);
                    TargetBoard.obj.HideTarget();
                    Invoke("Showstore", 1f);

                }
               
         }
        // HR_Power is stored as booster 3 but shown in the target board's second slot, and
        // VR_Power below is the reverse.
        if (selectedButton == "HR_Power")
        {
            if ((coins >= 25) && (StoreManager.GET_BOOSTER3_SAVED() <= 0))
            {
                coins -= 25;
                StoreManager.SET_BOOSTER3(3);
                StoreManager.SaveCoins(coins);
                 TargetBoard.obj.BS_PlusImg2.SetActive(false);
				 TargetBoard.obj.Booster2_plustext.SetActive(true);
				 TargetBoard.obj.Booster2_plustext.GetComponent<TextMesh>().text=StoreManager.GET_BOOSTER3_SAVED().ToString();
                obj.HidePanel(true, false);

            }
            else
            {
                obj.HidePanel(false, true);
                TargetBoard.obj.HideTarget();
                Invoke("Showstore", 1f);
            }

         }

        if (selectedButton == "VR_Power") 
        {
            
            if ((coins >= 25) && (StoreManager.GET_BOOSTER2_SAVED() <= 0))
            {
               
                coins -= 25;
                StoreManager.SET_BOOSTER2(3);
                StoreManager.SaveCoins(coins);
                 TargetBoard.obj.BS_PlusImg3.SetActive(false);
				 TargetBoard.obj.Booster3_plustext.SetActive(true);
				 TargetBoard.obj.Booster3_plustext.GetComponent<TextMesh>().text=StoreManager.GET_BOOSTER2_SAVED().ToString();
                obj.HidePanel(true, false);
               
            }
            else
            {
                obj.HidePanel(false,true);
                TargetBoard.obj.HideTarget();
                Invoke("Showstore", 1f);
            }

         }

        // Refreshes the coin display after whichever branch ran; the earlier refresh showed the
        // total before purchase.
        TotalCoins.GetComponent<TextMesh>().text = StoreManager.SHOWCOINS().ToString();
        
    }

    public void  HideSelectBooster() 
    {
    }
	

	public void DisplayBooster(string BoosterName) 
    {
		selectedButton = string.Empty;
		// All icons are hidden before branching, so at most one is visible afterwards.
		booster1.SetActive(false);
		booster2.SetActive(false);
		booster3.SetActive(false);
		selectedButton = BoosterName;
        if (BoosterName=="ColorBomb") 
        {                
                // Holding at least one turns the tap into a select/deselect toggle keyed on
                // isBooster1_selected; the panel only opens when none are held.
                if (StoreManager.GET_BOOSTER1_SAVED() >= 1)
                {
                    if (StoreManager.isBooster1_selected >= 1)
                    {
                        SelectedBoosterAnim.obj.DeslectColorBooster();                     
                    }
                    else
                     { 
						SelectedBoosterAnim.obj.ShowColorBooster();
					}
                }
                else
                {
                  

					TargetBoard.obj.MoveTarget();
					
                    gameObject.SetActive(true);

                    booster1.SetActive(true);

					boosterDetails.text = details[0];
					
					booster2.SetActive(false);
					booster3.SetActive(false);
					
					boostername_title.GetComponent<TextMesh>().text="MEGA TIDE";
				
					// Camera scrolling stays frozen while the panel is open, and showpopup turns
					// it back on.
					if(SliderControlHorizontal.mee){
						SliderControlHorizontal.mee.IsScrollCameraActive=false;
					}
                }
          	}

          
         if (BoosterName == "HR_Power")
         {
             if (StoreManager.GET_BOOSTER3_SAVED() >= 1)
             {
                 if (StoreManager.isBooster3_selected >= 1)
                 {
                     
                     SelectedBoosterAnim.obj.DeselectHorizontalPower();
                 }
                 else
                 {
					 SelectedBoosterAnim.obj.ShowHorizontalPower();
				 }
             }
             else
             {
				 
				TargetBoard.obj.MoveTarget();
				
                 gameObject.SetActive(true);
                 booster1.SetActive(false);
                 booster2.SetActive(false);

				boosterDetails.text = details[2];
				
				 booster3.SetActive(true);               
				boostername_title.GetComponent<TextMesh>().text="STRIPED SHELL";
				
				if(SliderControlHorizontal.mee){
						SliderControlHorizontal.mee.IsScrollCameraActive=false;
					}
             }
         }
         
         if (BoosterName == "VR_Power")
        {
			
			if (StoreManager.GET_BOOSTER2_SAVED() >= 1)
             {
                 if (StoreManager.isBooster2_selected >= 1)
                 {
                     SelectedBoosterAnim.obj.DeselectVerticlePower();
                 }
                 else
                 {
				 
					SelectedBoosterAnim.obj.ShowVerticlePower();
				 }
             }
             else
             {
				 
				 TargetBoard.obj.MoveTarget();
				
                 gameObject.SetActive(true);
                 booster1.SetActive(false);
                 booster2.SetActive(true);
				boosterDetails.text = details[1];
                booster3.SetActive(false);
                
				boostername_title.GetComponent<TextMesh>().text="STRIPED SHELL";
				
				if(SliderControlHorizontal.mee){
						SliderControlHorizontal.mee.IsScrollCameraActive=false;
					}
             }
         }       
	}

	void Awake() 
    {
        // The coin label is filled directly from PlayerPrefs under StoreManager.KEY_COINS.
        TotalCoins.GetComponent<TextMesh>().text = PlayerPrefs.GetInt(StoreManager.KEY_COINS).ToString();

        obj = this;

        // All three selection flags are cleared on wake, so no booster starts selected.
        StoreManager.isBooster1_selected =0;
        StoreManager.isBooster2_selected = 0;
        StoreManager.isBooster3_selected = 0;

		originalPos = transform.position;

        // Starts hidden; OnEnable runs on each later activation by ShowPanel or DisplayBooster.
        gameObject.SetActive(false);

        ResetAllElementsScaleZero();
	}
	
	void OnEnable() {
		transform.gameObject.transform.position = originalPos;
		iTween.MoveFrom(transform.gameObject, iTween.Hash("y", -15, "time", 0.3f));
		// Turns on TargetBoard's shared black backdrop and fades its alpha to 1 over 0.7s.
		TargetBoard.obj.popupBlackBg.gameObject.SetActive(true);
		iTween.FadeTo(TargetBoard.obj.popupBlackBg.gameObject, iTween.Hash("a", 1, "time", 0.7f));
		ResetAllElementsScale();
		AnimateAllElements();
	}
	
	public void OnClose() {
		// Slides down 15 units after 0.3s while the elements shrink over 1s after 0.2s, and
		// HideTarget deactivates the panel after one second.
		iTween.MoveTo (transform.gameObject, iTween.Hash("y", transform.gameObject.transform.position.y - 15, "time", 1, "delay", 0.3f));
		Invoke("HideTarget",1);
		AnimateAllElements2();
	}

	void HideTarget()
	{
		gameObject.SetActive(false);
	}

	void ResetAllElementsScale() {
		
		foreach (GameObject go in allObjs) {
		
			if (!go) continue;
			
			iTween.ScaleFrom(go, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0));			
		}
	}
	
	void ResetAllElementsScaleZero() {
		
		foreach (GameObject go in allObjs) {
		
			if (!go) continue;
			
			iTween.ScaleFrom(go, iTween.Hash("Scale", Vector3.zero, "time", 0));			
		}
	}
	
	void AnimateAllElements() {

		// Resetting delay on every opening makes the stagger start from zero each time.
		delay = 0;
		
		foreach (GameObject go in allObjs) {
		
			if (!go) continue;
			
			iTween.ScaleFrom(go, iTween.Hash("x", 0, "y", 0, "z", 0, "time", time, "delay", delay));
			
			delay += delayInc;
		}
	}
	

	void AnimateAllElements2() {

		foreach (GameObject go in allObjs) {
		
			if (!go) continue;
			
			iTween.ScaleTo(go, iTween.Hash("x", 0, "y", 0, "z", 0, "time",1, "delay", 0.2f));
		}
	}
}
