/// <summary>
/// Handles mouse input on a board piece. Pressing a piece either starts a drag or, when a booster
/// is selected, applies that booster at the piece's cell. Entering a neighbouring piece during a
/// drag asks the game manager to swap the two, and releasing ends the drag. The drag state and
/// inpowerupmode are static, so all pieces share them. A booster that fires uses up one count in
/// ExtraPack.powerPacks, saves the array, and clears the booster selection.
/// </summary>
public class PieceTracker : UnityEngine.MonoBehaviour {
    /// <summary>
    /// The arrayRef array of the piece where the current drag began. OnMouseEnter compares it by
    /// reference, so entering the origin piece itself never triggers a swap.
    /// </summary>
    private static int[] dragOrigin;
    /// <summary>
    /// Set to true while a rocket booster runs. stoppowerMode sets it back to false one second
    /// later.
    /// </summary>
    public static bool inpowerupmode;
    public static bool isBeingDragged = false;
    /// <summary>
    /// Grid coordinates of this piece, used as the first and second index into gm.board.
    /// </summary>
    [UnityEngine.HideInInspector]
    public int[] arrayRef = new int[2];
    
    private static GameManager gm
    {
        get { return JMFUtils.gm; }
    }
    
    // MONOBEHAVIOUR METHODS
    private void Start() {
    }
    
    /// <summary>
    /// While dragging, entering a different piece asks for a swap only when that piece's board is
    /// one of the origin board's neighbours. The drag ends either way, so one drag makes at most
    /// one swap attempt.
    /// </summary>
    private void OnMouseEnter() {
        if (GameManager.gamePaused) {
            return;
        }
        if (isBeingDragged && dragOrigin != arrayRef) {
            if (gm.iBoard(dragOrigin).allNeighbourBoards.Contains(gm.iBoard(arrayRef))) {
                gm.draggedFromHere(dragOrigin, arrayRef);
            }
            isBeingDragged = false;
        }
    }
    
    public bool IsBlockerPanel(PanelDefinition panelDefinition)
    {
        // Rock, Locked, Shaded and Frost panel definitions count as blockers, and every other
        // panel does not.
        if(panelDefinition is RockPanel || panelDefinition is LockedPanel || panelDefinition is ShadedPanel || panelDefinition is FrostPanel)
            return true;
        return false;
    }
    
    public void doChocogridPower() {
    }
    
    /// <summary>
    /// Runs through Invoke one second after the lollipop booster fires, so the cell is destroyed
    /// after its animation has started.
    /// </summary>
    private void AfterLollyPopAnim() {
        gm.board[arrayRef[0], arrayRef[1]].forceDestroyBox();
    }
    
    /// <summary>
    /// Applies the selected booster at this cell. Booster counts are indexed 0 lollipop, 1 magic
    /// ball, 2 horizontal rocket, 3 vertical rocket, 4 choco plus, 5 free switch, 6 chocogrid and 7
    /// color changer. Each branch needs its booster enabled and a count above 0. It lowers the
    /// count by one, saves it, and shows "+" on the booster's label once the count drops below 1.
    /// For example, a count of 1 becomes 0 and the label becomes "+".
    /// </summary>
    private void makedelay() {
        print("after delay " + Extrapack_btns.selectedPowerIs);
        if (Extrapack_btns.selectedPowerIs == StoreManager.LOLYPOP) {
            if ((BoosterStrip.LolyPopEnabled && (ExtraPack.powerPacks[0] > 0))) {
                print("lolly pop cing here.....");
                BoosterStrip.obj.lolipopanim.SetActive(true);
                BoosterStrip.obj.lolipopanim.transform.position = (transform.position + (UnityEngine.Vector3.down * 6.5f));
                GamePiece _gamePiece = gm.board[arrayRef[0], arrayRef[1]].piece;
                print(_gamePiece.thisPiece.tag + ":= kiro pwrnam treasure:=" + WinningConditions.obj.treasuresCollected);
                // A treasure piece is counted and removed from the treasure list before the cell
                // is destroyed, so its collection is not lost.
                if ((_gamePiece.thisPiece.tag == "treasure")) {
                    WinningConditions.obj.treasuresCollected++;
                    WinningConditions.obj.treasureList.Remove(_gamePiece);
                    WinningConditions.obj.treasureCollectionDone();
                }
                Invoke("AfterLollyPopAnim", 1);
                ExtraPack.powerPacks[0]--;
                StoreManager.saveBoosterArray(ExtraPack.powerPacks);
                if ((ExtraPack.powerPacks[0] < 1)) {
                    ExtraPack.mee.specialPacks_txt[0].text  = "+";
                }
            }
        }else if ((Extrapack_btns.selectedPowerIs == StoreManager.MAGICBALL)) {
            if ((BoosterStrip.MagicStickEnabled && (ExtraPack.powerPacks[1] > 0))) {
                // A frost front panel cancels the magic ball. The return also skips
                // commonCodeForPowerUps and the delayed reset, so the booster stays selected.
                if (gm.board[arrayRef[0], arrayRef[1]].panel.frontPanel && gm.board[arrayRef[0], arrayRef[1]].panel.frontPanel.tag == "Frost") {
                    return;
                }
                print("slot number colr is " + gm.board[arrayRef[0], arrayRef[1]].piece.thisPiece);
                // The effect depends on the piece tag. A horizontal or vertical gem uses
                // specialfive_dallelix, zpow_gem uses DallelixBombFive, specialFive clears the
                // whole board, and any other piece uses specialfive_powerup.
                if (((gm.board[arrayRef[0], arrayRef[1]].piece.thisPiece.tag == "h_gem") || (gm.board[arrayRef[0], arrayRef[1]].piece.thisPiece.tag == "v_gem"))) {
                    UnityEngine.Debug.Log("Color bomb hit with h or v");
                    SpecialFive.mee.specialfive_dallelix(arrayRef, gm.board[arrayRef[0], arrayRef[1]].piece.master, gm.board[arrayRef[0], arrayRef[1]].piece.slotNum, 0.5F, true);
                }else if ((gm.board[arrayRef[0], arrayRef[1]].piece.thisPiece.tag == "zpow_gem")) {
                    BombPiece.mee.DallelixBombFive(arrayRef, new int[] {arrayRef[0],arrayRef[1] });
                }else if ((gm.board[arrayRef[0], arrayRef[1]].piece.thisPiece.tag == "specialFive")) {
                    UnityEngine.Debug.Log("Color bomb hits with specialfive");
                    SpecialFive.mee.BlastFullBoard(arrayRef);
                }else {
                    SpecialFive.mee.specialfive_powerup(arrayRef, gm.board[arrayRef[0], arrayRef[1]].piece.master, gm.board[arrayRef[0], arrayRef[1]].piece.slotNum, 0.5F, true);
                }
                gm.board[arrayRef[0], arrayRef[1]].panelHit();
                ExtraPack.powerPacks[1]--;
                StoreManager.saveBoosterArray(ExtraPack.powerPacks);
                if ((ExtraPack.powerPacks[1] < 1)) {
                    ExtraPack.mee.specialPacks_txt[1].text = "+";
                }
            }
        }else if ((Extrapack_btns.selectedPowerIs == StoreManager.ROCKET_H)) {
            if ((BoosterStrip.RocketHEnabled && (ExtraPack.powerPacks[2] > 0))) {
                inpowerupmode = true;
                // SpecialFive and BombPiece cells are not destroyed directly. Any other cell is
                // destroyed unless powerOnpanel is "rocketH_pwr_panel", and powerOnpanel is then
                // reset to "None".
                if (((gm.board[arrayRef[0], arrayRef[1]].pd is SpecialFive) || (gm.board[arrayRef[0], arrayRef[1]].pd is BombPiece))) {
                    print("dont destroy special five  >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
                }else {
                    if ((Extrapack_btns.powerOnpanel != "rocketH_pwr_panel")) {
                        gm.board[arrayRef[0], arrayRef[1]].forceDestroyBox();
                        Extrapack_btns.powerOnpanel = "None";
                    }
                }
                // A vertical piece hit by the horizontal rocket also fires its own vertical power.
                // The horizontal power always fires after it.
                if ((gm.board[arrayRef[0], arrayRef[1]].pd is VerticalPiece)) {
                    VerticalPiece.mee.doVerticalPower(arrayRef);
                }
                print("goin gto delete " + gm.board[arrayRef[0], arrayRef[1]].pd);
                HorizontalPiece.mee.doHorizontalPower(arrayRef);
                ExtraPack.powerPacks[2]--;
                StoreManager.saveBoosterArray(ExtraPack.powerPacks);
                if ((ExtraPack.powerPacks[2] < 1)) {
                    ExtraPack.mee.specialPacks_txt[2].text = "+";
                }
                // Clears inpowerupmode after one second.
                Invoke("stoppowerMode", 1.0F);
            }
        }else if ((Extrapack_btns.selectedPowerIs == StoreManager.ROCKET_V)) {
            if ((BoosterStrip.RocketVEnabled && (ExtraPack.powerPacks[3] > 0))) {
                inpowerupmode = true;
                // Uses the same guards as the horizontal rocket, including the same
                // "rocketH_pwr_panel" check on powerOnpanel.
                if (((gm.board[arrayRef[0], arrayRef[1]].pd is SpecialFive) || (gm.board[arrayRef[0], arrayRef[1]].pd is BombPiece))) {
                }else {
                    if ((Extrapack_btns.powerOnpanel != "rocketH_pwr_panel")) {
                        gm.board[arrayRef[0], arrayRef[1]].forceDestroyBox();
                        Extrapack_btns.powerOnpanel = "None";
                    }
                }
                // A horizontal piece hit by the vertical rocket also fires its own horizontal
                // power before the vertical one.
                if ((gm.board[arrayRef[0], arrayRef[1]].pd is HorizontalPiece)) {
                    HorizontalPiece.mee.doHorizontalPower(arrayRef);
                }
                VerticalPiece.mee.doVerticalPower(arrayRef);
                ExtraPack.powerPacks[3]--;
                StoreManager.saveBoosterArray(ExtraPack.powerPacks);
                if ((ExtraPack.powerPacks[3] < 1)) {
                    ExtraPack.mee.specialPacks_txt[3].text = "+";
                }
                Invoke("stoppowerMode", 1.0F);
            }
        }else if ((Extrapack_btns.selectedPowerIs == StoreManager.CHOCO_PLUS_PWR)) {
            if ((BoosterStrip.ChacoPlusEnabled && (ExtraPack.powerPacks[4] > 0))) {
                // A frost panel cancels choco plus. Otherwise the cell is destroyed and then both
                // its row and its column are cleared.
                if (gm.board[arrayRef[0], arrayRef[1]].panel.pnd is FrostPanel) {
                    return;
                }
                GamePiece _gamePiece = gm.board[arrayRef[0], arrayRef[1]].piece;
                if ((_gamePiece.thisPiece.tag == "treasure")) {
                    WinningConditions.obj.treasuresCollected++;
                    WinningConditions.obj.treasureList.Remove(_gamePiece);
                    WinningConditions.obj.treasureCollectionDone();
                }
                gm.board[arrayRef[0], arrayRef[1]].forceDestroyBox();
                HorizontalPiece.mee.doHorizontalPower(arrayRef);
                VerticalPiece.mee.doVerticalPower(arrayRef);
                ExtraPack.powerPacks[4]--;
                StoreManager.saveBoosterArray(ExtraPack.powerPacks);
                if ((ExtraPack.powerPacks[4] < 1)) {
                    ExtraPack.mee.specialPacks_txt[4].text = "+";
                }
            }
        }else if ((Extrapack_btns.selectedPowerIs == StoreManager.FREESWITCH)) {
            // Free switch does not change the board here. It sets Switchfreely and starts a drag
            // from this piece, so the next OnMouseEnter on a neighbour performs the swap. The
            // count is used up on the press itself.
            if ((BoosterStrip.FreeSwitchEnabled && (ExtraPack.powerPacks[5] > 0))) {
                ExtraPack.powerPacks[5]--;
                StoreManager.saveBoosterArray(ExtraPack.powerPacks);
                ExtraPack.Switchfreely = true;
                dragOrigin = arrayRef;
                isBeingDragged = true;
                if ((ExtraPack.powerPacks[5] < 1)) {
                    ExtraPack.mee.specialPacks_txt[5].text = "+";
                }
            }
        }else if ((Extrapack_btns.selectedPowerIs == StoreManager.CHOCOGRID)) {
            // Here the frost check comes before the enabled and count check, so a frost cell
            // returns even when the booster is unavailable.
            if (gm.board[arrayRef[0], arrayRef[1]].panel.pnd is FrostPanel) {
                return;
            }
            if ((BoosterStrip.ChacoGridEnabled && (ExtraPack.powerPacks[6] > 0))) {
                // A horizontal piece gets HorizontalBomb and a vertical piece gets verticleBomb.
                // In both cases the cell is then destroyed if a piece object is still there. A
                // SpecialFive gets DallelixBombFive. A BombPiece is destroyed and then bombed with
                // argument 2, and any other piece with argument 1.
                if ((gm.board[arrayRef[0], arrayRef[1]].pd is HorizontalPiece)) {
                    BombPiece.mee.HorizontalBomb(arrayRef, arrayRef);
                    if (((gm.board[arrayRef[0], arrayRef[1]].piece != null) && (gm.board[arrayRef[0], arrayRef[1]].piece.thisPiece != null))) {
                        gm.board[arrayRef[0], arrayRef[1]].forceDestroyBox();
                    }
                }else {
                    if ((gm.board[arrayRef[0], arrayRef[1]].pd is VerticalPiece)) {
                        BombPiece.mee.verticleBomb(arrayRef, arrayRef);
                        if (((gm.board[arrayRef[0], arrayRef[1]].piece != null) && (gm.board[arrayRef[0], arrayRef[1]].piece.thisPiece != null))) {
                            gm.board[arrayRef[0], arrayRef[1]].forceDestroyBox();
                        }
                    }else {
                        if ((gm.board[arrayRef[0], arrayRef[1]].pd is SpecialFive)) {
                            BombPiece.mee.DallelixBombFive(arrayRef, arrayRef);
                        }else {
                            if ((gm.board[arrayRef[0], arrayRef[1]].pd is BombPiece)) {
                                gm.board[arrayRef[0], arrayRef[1]].forceDestroyBox();
                                BombPiece.mee.doBombPower(arrayRef, 2);
                            }else {
                                gm.board[arrayRef[0], arrayRef[1]].forceDestroyBox();
                                BombPiece.mee.doBombPower(arrayRef, 1);
                            }
                        }
                    }
                }
                ExtraPack.powerPacks[6]--;
                StoreManager.saveBoosterArray(ExtraPack.powerPacks);
                if ((ExtraPack.powerPacks[6] < 1)) {
                    ExtraPack.mee.specialPacks_txt[6].text = "+";
                }
            }
        }else if ((Extrapack_btns.selectedPowerIs == StoreManager.COLORCHANGER)) {
            // Locked and frost panels cancel the color changer and leave the selection in place.
            if (((gm.board[arrayRef[0], arrayRef[1]].panel.pnd is LockedPanel) || (gm.board[arrayRef[0], arrayRef[1]].panel.pnd is FrostPanel))) {
                return;
            }
            if ((BoosterStrip.ColorChangerEnabled && (ExtraPack.powerPacks[7] > 0))) {
                SpecialFive.mee.colorChange_cyviza(arrayRef, gm.board[arrayRef[0], arrayRef[1]].piece.master, gm.board[arrayRef[0], arrayRef[1]].piece.slotNum, 2F, true);
                gm.board[arrayRef[0], arrayRef[1]].panelHit();
                ExtraPack.powerPacks[7]--;
                StoreManager.saveBoosterArray(ExtraPack.powerPacks);
                if ((ExtraPack.powerPacks[7] < 1)) {
                    ExtraPack.mee.specialPacks_txt[7].text = "+";
                }
            }
            // This sits outside the enabled and count check, so colorbomb runs three seconds later
            // even when the color changer did not fire.
            Invoke("changecolor", 3.0F);
        }
        // Every path that does not return early reaches this point, including a disabled booster,
        // a count of zero, or no matching selection.
        commonCodeForPowerUps();
        // selectedPowerIs is set to "None" half a second later by makedelay_power, not
        // immediately.
        Invoke("makedelay_power", 0.5F);
    }
    
    private void makedelay_power() {
        Extrapack_btns.selectedPowerIs = "None";
    }
    
    /// <summary>
    /// Unless the game is paused, a press resets powerOnpanel, plays the switch sound and scales
    /// the piece up to 3. With no booster selected it starts a drag. Free switch is applied at once
    /// so its drag can begin, and any other booster is applied after 0.3 seconds.
    /// </summary>
    private void OnMouseDown() {
        if (GameManager.gamePaused) {
            return;
        }
        Extrapack_btns.powerOnpanel = "None";
        gm.audioScript.switchSoundFx.play();
        iTween.ScaleTo(gameObject, iTween.Hash("Scale", (UnityEngine.Vector3.one * 3), "time", 0.7F));
        if ((Extrapack_btns.selectedPowerIs == "None")) {
            dragOrigin = arrayRef;
            isBeingDragged = true;
        }
        else {
            if ((Extrapack_btns.selectedPowerIs == StoreManager.FREESWITCH)) {
                makedelay();
            }else {
                print("delay");
                Invoke("makedelay", 0.3F);
            }
        }
    }
    
    /// <summary>
    /// Puts the booster strip highlight back to normal, refreshes the count labels and clears the
    /// booster selections.
    /// </summary>
    private void commonCodeForPowerUps() {
        UnityEngine.Debug.Log("--- commonCodeForPowerUps");
        BoosterStrip.obj.HiLightDownToNorm();
        ExtraPack.mee.updatePowerpackText();
        Extrapack_btns.clearSelections();
    }
    
    private void stoppowerMode() {
        inpowerupmode = false;
    }
    
    private void changecolor() {
        ExtraPack.mee.colorbomb();
    }
    
    private void OnMouseUp() {
        // The scale-back to 1.93 happens before the pause check, so a piece shrinks back even
        // while the game is paused.
        iTween.ScaleTo(gameObject, iTween.Hash("Scale", (UnityEngine.Vector3.one * 1.93F), "time", 0.7F));
        if (GameManager.gamePaused) {
            return;
        }
        // Releasing anywhere ends the drag and hides the selected-candy marker.
        isBeingDragged = false;
        gm.selecetedcandyobj.SetActive(false);
    }
    
    private void OnMouseUpAsButton() {
        if (GameManager.gamePaused) {
            return;
        }
        // Unless the game is paused, a click-release sends this piece's coordinates to
        // JMFRelay.onPieceClick.
        JMFRelay.onPieceClick(arrayRef[0], arrayRef[1]);
    }
}
