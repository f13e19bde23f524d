using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Settings screen for game type and difficulty, stored in the PlayerPrefs keys "gamtyp" and
/// "difficulty".
/// </summary>
public class Testtypescript : MonoBehaviour
{

    /// <summary>
    /// 0 while Start restores the saved choices, so those calls play no click; 1 afterwards, so
    /// every user tap plays one.
    /// </summary>
    private int clickon;    //just to set music for option buttons
    public Image scoreTpimg, timeTpimg, easym, medimm, hardm;               //changing button image's accordingly
    public Sprite checkscor, uncheckscor, checktime, unchecktime;           //image used for above component
    public GameObject gametype, startscren, modescrn;                       //changing the scences


    void Start()
    {
        // Unset prefs read 0, so a first run falls to Timebasebtn, which also stores 2.
        if (PlayerPrefs.GetInt("gamtyp") == 1)          //Default already set the scored button image
        {
            Scorebase();
        }
        else                                            // if time is choosed this else might be used
        {
            Timebasebtn();
        }
        clickon = 0;                                    //the restored difficulty plays no click either

        // Any value above 1 restores hard, matching Questions, which treats all such values as
        // hard.
        if(PlayerPrefs.GetInt("difficulty") == 0)          //Set the enable and disable image same as we choose previus game
        {
            Easymode();
        }
        else if(PlayerPrefs.GetInt("difficulty") == 1)
        {
            Mediummode();
        }
        else
        {
            Hardmode();
        }
    }

    //When play btn is presseed otheright then play button to go next scence where choose game type, sreen moves to chooose game mode
    public void Play()
    {
        logic.ob.musicscren();
        startscren.SetActive(true);
        modescrn.SetActive(false);
    }

    public void Backbtn()
    {
        logic.ob.musicscren();              //back button takes us to choosemode game scene
        gametype.SetActive(false);          //starttypemode screen will deactive
    }

    public void Scorebase()                 //button is presseed socre base
    {
        if (clickon == 1)
        {
            logic.ob.musicscren();
        }
        clickon = 1;
        timeTpimg.GetComponent<Image>().sprite = unchecktime;       //button enable disable same
        scoreTpimg.GetComponent<Image>().sprite = checkscor;
        PlayerPrefs.SetInt("gamtyp", 1);                            //if game mode is scorebased then value is stored 1 in perfomace values
    }

    public void Timebasebtn()
    {
        if (clickon == 1)
        {
            logic.ob.musicscren();
        }
        clickon = 1;
        timeTpimg.GetComponent<Image>().sprite = checktime;
        scoreTpimg.GetComponent<Image>().sprite = uncheckscor;
        PlayerPrefs.SetInt("gamtyp", 2);                //if game mode is time base then value is stored 2 in perfomace values
    }

    public void Easymode()
    {
        if (clickon == 1)
        {
            logic.ob.musicscren();
        }
        clickon = 1;
        PlayerPrefs.SetInt("difficulty", 0);        //stored 0 in Performace values for update difficulty
        // The chosen difficulty is greyed and the others set white, so exactly one shows as
        // selected.
        easym.color = new Color(0.75f, 0.75f, 0.75f, 1);        //gray colore of Image of easy for button represent easy is choose
        medimm.color = Color.white;
        hardm.color = Color.white;
    }

    public void Mediummode()
    {
        if (clickon == 1)
        {
            logic.ob.musicscren();
        }
        clickon = 1;
        PlayerPrefs.SetInt("difficulty", 1);        //stored 1 in Performace values for update difficulty
        easym.color = Color.white;
        medimm.color = new Color(0.75f, 0.75f, 0.75f, 1);       //colore change to show user that medium button is choose
        hardm.color = Color.white;
    }

    public void Hardmode()
    {
        if (clickon == 1)
        {
            logic.ob.musicscren();
        }
        clickon = 1;
        //same as above
        PlayerPrefs.SetInt("difficulty", 2);
        easym.color = Color.white;
        medimm.color = Color.white;
        hardm.color = new Color(0.75f, 0.75f, 0.75f, 1);
    }
}
