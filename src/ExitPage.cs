/*
 * Shows and hides a set of popup objects for a friend-invite panel, an ask-lives panel and an exit
 * prompt. A single instance survives scene loads and can be reached through the static Obj. Every
 * show or hide path starts from hideAllChildrens, which switches off the shared objects so panels
 * do not stack. The exit path checks the loaded scene: inside a running InGame2 board it pauses
 * the game through QuitBoard, and elsewhere it shows its own exit background under Exitcam.
 */
using UnityEngine;

public class ExitPage : MonoBehaviour
{
#region  vars
    public GameObject Close;
    public GameObject BG;
    public GameObject AllFriends;
    public GameObject AppFriends;
    public GameObject Send;
    public GameObject SelectAll;
    public GameObject Tint ;
    public GameObject title1;
    public GameObject title2;
    /// <summary>
    /// Set in Awake, so it points to whichever instance woke last.
    /// </summary>
    public static ExitPage Obj;
    public Camera Exitcam;
    public Camera PopupCamera;
    public Camera ScrollCamera;
    public GameObject InviteBtn;
    public GameObject newExitBG;
    public GameObject FriendListPopup;
#endregion
#region  Methods
    void Awake()
    {
        Obj = this;
		// The object survives scene loads, which is why showNewExitU5 and hideNewExitU5 have to
		// check Application.loadedLevelName at call time.
		DontDestroyOnLoad(gameObject);
        // Everything starts hidden, so nothing is visible until one of the show methods runs.
        hideAllChildrens();
    }

    public void ShowInviteOnly()
    {
        hideAllChildrens();
        // When Facebook is not logged in, the earlier hideAllChildrens call leaves the panel fully
        // hidden and nothing else happens.
        if (FB.IsLoggedIn)
        {
            Debug.Log("Tracer ShowExitPage custom");
            Exitcam.gameObject.SetActive(true);
            Close.SetActive(true);
            BG.SetActive(true);
            InviteBtn.SetActive(true);
            Debug.Log("--|| OpenPopup here..1");
            FBMainMenu.Instance.OpenPopup();
            InviteBtn.SetActive(true);
            title1.SetActive(false);
            title2.SetActive(true);

            PopupCamera.gameObject.SetActive(true);
            AllFriends.SetActive(false);
            Send.SetActive(false);
            AppFriends.SetActive(false);


        }
    }

    /// <summary>
    /// Unlike ShowInviteOnly, this neither hides other objects first nor turns Exitcam on, so it
    /// depends on the camera state already set.
    /// </summary>
    public void ShowBGAskLives()
    {
        Debug.Log("ExitPage SHowGAskLives");
        Close.SetActive(true);
        BG.SetActive(true);
        AllFriends.SetActive(true);
        Send.SetActive(true);
        SelectAll.SetActive(true);
        Tint.SetActive(true);
        AppFriends.SetActive(true);
    }

    public void HideInviteOnly()
    {
        hideAllChildrens();

    }


    public void showNewExitU5()
    {
        // GameObject.Find only returns active objects, and "(Clone)" is the suffix Unity gives
        // instantiated copies, so this closes an open request-list popup.
        if (GameObject.Find("RequestsListPopup(Clone)"))
        {
            Debug.Log("---RequestListPopUpOpened");
            Object.Destroy(GameObject.Find("RequestsListPopup(Clone)"));
        }
        // Unity's object-to-bool conversion is false for an unassigned or destroyed camera, so
        // this block is skipped in that case.
        if(ScrollCamera)
        {
            Debug.Log("---- showNewExitU5 scrollCamera-----");
            HideInviteOnly();
            FBMainMenu.IsFBPopupOpened = false;
            ScrollCamera.gameObject.SetActive(false);
        }
        if(PopupCamera)
        {
            Debug.Log("---- showNewExitU5 PopupCamera-----");
            FBMainMenu.IsFBPopupOpened = false;
            // Slides the friend list popup to y = 30 over 0.5 seconds instead of deactivating it.
            iTween.MoveTo(FriendListPopup, iTween.Hash("y", 30, "time", 0.5f));
        }
        // The pause popup is used only in InGame2 while none of the four end-of-level or
        // out-of-moves objects is found active; any other case shows the standalone exit
        // background.
        if (Application.loadedLevelName == "InGame2" && GameObject.Find("LevelFail") == null &&
            GameObject.Find("LevelCOmplete") == null && GameObject.Find("NoTimePopup") == null&&GameObject.Find("NoMovesObjects")==null)
        {
            RPlayer.obj.PlaySource5Clip(0, 1000);
            QuitBoard.obj.showPopup();
            GameManager.gamePaused = true;
        }
        else
        {
            Exitcam.gameObject.SetActive(true);
            newExitBG.SetActive(true);
        }
    }

    public void hideNewExitU5()
    {
        hideAllChildrens();
        // Clears the more-games flag on every hide, whichever path opened the exit prompt.
        gameConfigs.ismoreGamesShowing = false;
        if (Application.loadedLevelName == "InGame2")
        {
            QuitBoard.obj.HideTarget();
            GameManager.gamePaused = false;
        }
        // Turns the popup camera back on whenever one is assigned, even though showNewExitU5 never
        // turned it off.
        if (PopupCamera)
        {
            PopupCamera.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Title1, title2, PopupCamera, ScrollCamera and FriendListPopup are not touched here, so
    /// callers set them themselves.
    /// </summary>
    void hideAllChildrens()
    {
        Debug.Log("---- ExitPage HideALlChildren--");
        newExitBG.SetActive(false);
        Exitcam.gameObject.SetActive(false);
        Close.SetActive(false);
        BG.SetActive(false);
        AllFriends.SetActive(false);
        Send.SetActive(false);
        SelectAll.SetActive(false);
        Tint.SetActive(false);
        AppFriends.SetActive(false);
        InviteBtn.SetActive(false);
    }
#endregion
}
