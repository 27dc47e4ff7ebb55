/*
 * Handles clicks on the booster buttons and the purchase confirmation for the eight boosters. A
 * click sets the static selectedPowerIs from the button's object name. If the booster has stock,
 * the click toggles a one-slot "armed" state kept in clickcount. If it has none, the click opens
 * BoosterStrip's purchase confirmation. ConformPurchasesBooster then reads the same
 * selectedPowerIs to decide which booster to buy, adds to ExtraPack.powerPacks, saves the array
 * and resets the selection.
 */
using UnityEngine;

public class Extrapack_btns : MonoBehaviour
{
#region  vars
    
    /// <summary>
    /// Holds a StoreManager booster name or "None", and is shared by every button and by
    /// ConformPurchasesBooster.
    /// </summary>
    public static string selectedPowerIs = "None";
    public static string powerOnpanel = "None";
    /// <summary>
    /// One slot per booster, in the same order as ExtraPack.powerPacks; 1 marks the booster
    /// currently armed and 0 marks all others.
    /// </summary>
    private static int[] clickcount;

    #endregion

    #region  Methods

    void Start()
    {
        // The array is static, so each button's Start replaces it with a fresh all-zero array and
        // clears any armed booster.
        clickcount = new int[8];

        selectedPowerIs = "None";
    }
	

    public static void ClearPurchases()
    {

        selectedPowerIs = "None";
    }

    /// <summary>
    /// Zeroing every slot is what keeps at most one booster armed: arming a new one first disarms
    /// the old one.
    /// </summary>
    public static void clearSelections()
    {
        Debug.Log("--- clearSelections");
        BoosterStrip.obj.HiLightDownToNorm();
        for (int i = 0; i < clickcount.Length; i++)
            clickcount[i] = 0;
    }

    /// <summary>
    /// which used to get the user purchased powers and has to be asigned to main pwer list
    /// </summary>
    public static void ConformPurchasesBooster()
    {

        // The indexes into powerPacks are: LOLYPOP 0, MAGICBALL 1, ROCKET_H 2, ROCKET_V 3,
        // CHOCO_PLUS_PWR 4, FREESWITCH 5, CHOCOGRID 6, COLORCHANGER 7. Each successful buy adds 3,
        // so a slot holding 1 becomes 4.
        if (selectedPowerIs == StoreManager.LOLYPOP)
        {
            if (StoreManager.GET_LOLYPOP())
            {
                ExtraPack.powerPacks[0] += 3;

                ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.LOLYPOP);
            }
            else
            {
                // When the store call returns false, the purchase page opens instead and the count
                // stays unchanged; the confirmation is hidden in both cases.
                PopUpNavigator.obj.ShowPurchasePage();
            }
            BoosterStrip.obj.HidePurchaseConform();


        }

        if (selectedPowerIs == StoreManager.MAGICBALL)
        {
            if (StoreManager.GET_MAGICALBALL())
            {
                ExtraPack.powerPacks[1] += 3;
                ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.MAGICBALL);
            }
            else
            {
                PopUpNavigator.obj.ShowPurchasePage();
            }
            BoosterStrip.obj.HidePurchaseConform();

        }

        if (selectedPowerIs == StoreManager.ROCKET_H)
        {
            
            if (StoreManager.GETROWCLEAR_BOOSTER())
            {
                ExtraPack.powerPacks[2] += 3;
                ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.ROCKET_H);
            }
            else
            {
                PopUpNavigator.obj.ShowPurchasePage();
            }
            BoosterStrip.obj.HidePurchaseConform();

        }

        if (selectedPowerIs == StoreManager.ROCKET_V)
        {
            if (StoreManager.GETCOLUMNCLEAR_BOOSTER())
            {
                ExtraPack.powerPacks[3] += 3;
                ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.ROCKET_V);
            }
            else
            {
                PopUpNavigator.obj.ShowPurchasePage();
            }

            BoosterStrip.obj.HidePurchaseConform();


        }

        if (selectedPowerIs == StoreManager.CHOCO_PLUS_PWR)
        {
            if (StoreManager.GET_CHOCOPLUSPOWER())
            {
                ExtraPack.powerPacks[4] += 3;
                ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.CHOCO_PLUS_PWR);
            }
            else
            {
                PopUpNavigator.obj.ShowPurchasePage();
            }
            BoosterStrip.obj.HidePurchaseConform();
        }

        if (selectedPowerIs == StoreManager.FREESWITCH)
        {
            if (StoreManager.GET_FREESWITCH())
            {
                ExtraPack.powerPacks[5] += 3;
                ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.FREESWITCH);
            }
            else
            {
                PopUpNavigator.obj.ShowPurchasePage();
            }
            BoosterStrip.obj.HidePurchaseConform();

        }

        if (selectedPowerIs == StoreManager.CHOCOGRID)
        {
            if (StoreManager.GET_CHOCOGRID())
            {
                ExtraPack.powerPacks[6] += 3;
                ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.CHOCOGRID);
            }
            else
            {
                PopUpNavigator.obj.ShowPurchasePage();
            }
            BoosterStrip.obj.HidePurchaseConform();

        }

        if (selectedPowerIs == StoreManager.COLORCHANGER)
        {
            if (StoreManager.GET_COLORCHANGER())
            {
                ExtraPack.powerPacks[7] += 3;
                ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.COLORCHANGER);
            }
            else
            {
                PopUpNavigator.obj.ShowPurchasePage();
            }
            BoosterStrip.obj.HidePurchaseConform();
        }

        // The save and reset run even when selectedPowerIs matched no booster, so the stored array
        // always mirrors the in-memory one after this call.
        StoreManager.saveBoosterArray(ExtraPack.powerPacks);
        ClearPurchases();
        
    }

    void OnMouseUpAsButton()
    {
        if (WinningConditions.islevelfinish)
            return;

        // The button's GameObject name must equal the matching StoreManager constant, or none of
        // the branches below fire.
        selectedPowerIs = this.name;


        if (selectedPowerIs == StoreManager.LOLYPOP)
        {
            print("value in CCCCCCCCCCCCCCCCCCCCC" + clickcount[0]);

            // If the booster is disabled, nothing happens, but the name stays in selectedPowerIs.
            if (BoosterStrip.LolyPopEnabled)
            {
                print("enableddddd");
                if (ExtraPack.powerPacks[0] > 0)
                {
                    print("packssss");
                    // Toggle trace: with slot 0 at 0, the first click zeroes all slots, sets slot
                    // 0 to 1 and highlights the icon. A second click finds 1, zeroes it and resets
                    // the selection to "None". Clicking another booster while this one is armed
                    // disarms it in the same step.
                    if (clickcount[0] <= 0)
                    {
                        clearSelections();
                        clickcount[0] = 1;

                        print("highlightttttt");
                        BoosterStrip.obj.HiLightIcon(selectedPowerIs);

                    }
                    else
                    {
                        clearSelections();
                        selectedPowerIs = "None";
                    }
                }
                else
                {
                    // Each booster passes its own number to ShowPurchaseConform: 1, 2, 8, 8, 3, 4,
                    // 5 and 8 in slot order.
                    BoosterStrip.obj.ShowPurchaseConform(1);
                }
            }
        }

		// The remaining boosters fold their enabled flag into the same condition, which behaves
		// like the nested check used for LOLYPOP.
		if (selectedPowerIs == StoreManager.MAGICBALL&&BoosterStrip.MagicStickEnabled)
		{
			
			if (ExtraPack.powerPacks [1] > 0) {
				if (clickcount [1] <= 0) {
					clearSelections ();
					clickcount [1] = 1;
					
					BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					
					
				} else {
					selectedPowerIs = "None";
					clearSelections ();
				}
			} else {
				BoosterStrip.obj.ShowPurchaseConform (2);
				
			}
			
		}
			if (selectedPowerIs == StoreManager.ROCKET_H&&BoosterStrip.RocketHEnabled) {
            if (ExtraPack.powerPacks[2] > 0) {
                if (clickcount[2] <= 0) {
                    clearSelections();
                    clickcount[2] = 1;

                    BoosterStrip.obj.HiLightIcon(selectedPowerIs);

                } else {
                    selectedPowerIs = "None";
                    clearSelections();
                }
            } else {
                BoosterStrip.obj.ShowPurchaseConform(8);
 
            }
        }
        if (selectedPowerIs == StoreManager.ROCKET_V&&BoosterStrip.RocketVEnabled) {
            if (ExtraPack.powerPacks[3] > 0) {
                if (clickcount[3] <= 0) {
                    clearSelections();
                    clickcount[3] = 1;

                    BoosterStrip.obj.HiLightIcon(selectedPowerIs);

                } else {
                    selectedPowerIs = "None";
                    clearSelections();
                }
            } else {
                BoosterStrip.obj.ShowPurchaseConform(8);

            }
        }

		if (selectedPowerIs == StoreManager.CHOCO_PLUS_PWR&&BoosterStrip.ChacoPlusEnabled)
		{
			if (ExtraPack.powerPacks [4] > 0) {
				if (clickcount [4] <= 0) {
					clearSelections ();
					clickcount [4] = 1;
					
					BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					
				} else {
					selectedPowerIs = "None";
					clearSelections ();
				}
			} else {
				BoosterStrip.obj.ShowPurchaseConform (3);
				
			}
		}

		if (selectedPowerIs == StoreManager.FREESWITCH&&BoosterStrip.FreeSwitchEnabled)
		{
			if (ExtraPack.powerPacks [5] > 0) {
				if (clickcount [5] <= 0) {
					clearSelections ();
					clickcount [5] = 1;
					
					BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					
				} else {
					selectedPowerIs = "None";
					clearSelections ();
				}
			} else {
				BoosterStrip.obj.ShowPurchaseConform (4);
				
			}
		}
		if (selectedPowerIs == StoreManager.CHOCOGRID&&BoosterStrip.ChacoGridEnabled)
		{
			// Logs the stock and click state just before this booster is armed or sent to
			// purchase.
			Debug.Log("powerPacks[6] "+ExtraPack.powerPacks [6]+" clickcount[6] "+clickcount[6]);
			if (ExtraPack.powerPacks [6] > 0) {
				if (clickcount [6] <= 0) {
					clearSelections ();
					clickcount [6] = 1;
					
					BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					
				} else {
					selectedPowerIs = "None";
					clearSelections ();
				}
			} else {
				BoosterStrip.obj.ShowPurchaseConform (5);
				
			}
		}
		// Unlike the other branches, the purchase call here has no braces and is the single
		// statement of the else.
		if (selectedPowerIs == StoreManager.COLORCHANGER&&BoosterStrip.ColorChangerEnabled)
		{
			if (ExtraPack.powerPacks [7] > 0) {
				if (clickcount [7] <= 0) {
					clearSelections ();
					clickcount [7] = 1;

					BoosterStrip.obj.HiLightIcon (selectedPowerIs);

				} else {
					selectedPowerIs = "None";
					clearSelections ();
				}
			}
			else
			BoosterStrip.obj.ShowPurchaseConform(8);
		}
    }

    #endregion
}
