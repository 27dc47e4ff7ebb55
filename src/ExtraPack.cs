using UnityEngine;

/// <summary>
/// Holds the owned count for each booster and shows it on the booster bar.
/// </summary>
public class ExtraPack : MonoBehaviour
{
#region  vars
    
    public TextMesh[] specialPacks_txt;
    public GameObject[] specialPacks_btns;
    public static ExtraPack mee;
    public GameObject colorchangerPwr;

    /// <summary>
    /// holds the available number of each booster.
    /// </summary>
    public static int[] powerPacks = new int[0];
    /// <summary>
    /// Static fields outlive the scene, so their values carry over between levels.
    /// </summary>
    public static bool Switchfreely = false;
    private int randomcheck;
    public static int ColorPowerNumber = 0;
    #endregion

    static GameManager gm { get { return JMFUtils.gm; } }

    #region  Methods

    void Start()
    {
        //setting powerpack array
        powerPacks = StoreManager.getBoosterArray();

        // Writes the array only on first run; later counts are saved through
        // StoreManager.saveBoosterArray.
        if (!PlayerPrefs.HasKey("powerPacks"))
        {
            PlayerPrefsX.SetIntArray("powerPacks", powerPacks);
        }
        else
        {
        }
        //updating texts for poerup btns
        updatePowerpackText();

    }

    void Awake()
    {
        mee = this;

    }

    public void colorbomb()
    {
        // Random.Range with ints excludes the upper bound, so the result is one of the level's
        // colours, 0 to activeCandyNums - 1; with 5 active candies it picks 0 to 4.
        ColorPowerNumber = Random.Range(0, BalaLevelParserXML.currentLevelVo.activeCandyNums);
        colorchangerPwr.gameObject.GetComponent<SpriteRenderer>().sprite = gm.pieceTypes[0].skin[ColorPowerNumber].GetComponent<SpriteRenderer>().sprite;
    }

    /// <summary>
    /// Shows the count when above zero and "+" otherwise, inviting a purchase; powerPacks must be
    /// at least as long as specialPacks_txt.
    /// </summary>
    public void updatePowerpackText()
    {
        for (int i = 0; i < specialPacks_txt.Length; i++)
        {
            if (powerPacks[i] > 0)
            {
                specialPacks_txt[i].text = powerPacks[i] + "";
            }
            else
            {
                specialPacks_txt[i].text = "+";
            }
        }
    }
    #endregion
}
