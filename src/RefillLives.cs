/*
 * Buys a full refill of lives with coins when this object is clicked, or sends the player to the
 * coin store when coins fall short.
 */
using UnityEngine;

public class RefillLives : MonoBehaviour {

    int totalgoldcoins;
   
    int neededgoldcoins;
    // Use this for initialization
    void Start()
    {
       



    }
	
    void OnMouseDown()
    {
		// At or above the maximum, the click does nothing and no coins are checked.
		if(PlayerPrefs.GetInt("GameLifes")<CountTimer.MAX_NO_OF_LIVES)
		{
		if (StoreManager.CHECK_COINS_AND_DEDUCT(StoreManager.life_amt))
		{
			CountTimer.Instance.AddLives(CountTimer.MAX_NO_OF_LIVES);
			TargetBoard.obj.showAndHideSucessPop();
			lifesPopUI.mee.OnClose();

		}
		else
		{
	
			lifesPopUI.mee.OnClose();
			Closeit closer = FindObjectOfType<Closeit>();
			if (closer)
			{
				closer.BoardAnim();
			}
			Invoke("ShowBuyCoins", 1.5f);
		}
		}

        
    }
    
    void ShowBuyCoins()
    {
		TargetBoard.obj.ShowStorepage();
        gempPopUi.mee.showPopup();
    }
    void Update()
    {
			
    }
}
