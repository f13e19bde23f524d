using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two-player timed math duel. Both players work through the same question list, each with its own
/// index, score and three option buttons, until TimeDuration ends the match.
/// </summary>
public class Playtimebase : MonoBehaviour
{
    private int queup, quelwr;
    private int anstruelwr, ansfalselwr1, ansfalselwr2;
    private int anstrueup, ansfalseup1, ansfalseup2;
    private int randfillwr1, randfillwr2, randfillwr3;          //lwr options filling variable
    private int randfilup1, randfilup2, randfilup3;             //upr options filling variable

  

    /// <summary>
    /// No entry is zero and no two entries cancel (no x and -x pair), so adding one or two of these
    /// to the correct answer never lands back on it.
    /// </summary>
    int[] offsets = { 1, -8, 7, 3, 4, -2, -5, 10 };
    /// <summary>
    /// Every hard offset is at least 20 in size and every normal one at most 10, so correct + hard
    /// offset never equals correct + normal offset.
    /// </summary>
    int[] hardoffsets = { 20, -20, 30, -30 };
    /// <summary>
    /// a, b and opr need at least 40 entries, the count Questions fills.
    /// </summary>
    public int[] a;
    public int[] b;
    public char[] opr;
    private int c, d, rangemin, rangemax;

    public int[] ansup;
    public int[] anslwr;

    public AudioSource winmusic, wrongmusic, rightmusic;                                                     //win, wrong answer and right answer sounds
    public Image LwrbtIm1, LwrbtIm2, LwrbtIm3, UpbtIm1, UpbtIm2, UpbtIm3, LwrScorIm, UpScoreIm;                            //left right option buttons image
    public Animator animtrlwr, animatrup;

    private float counter;
    private char op;

    bool comparebool;
    private int scoreLwr, scoreUpr;             //socre of the player

    public GameObject gameover, playscren, endscrn, pausescrn;                       //gmae over screen for the time being not used
    public GameObject winerLwrTxt, WinerUprTxt, particleLwr, particleUp;        //winner text and particle when win
    public GameObject Lwrpanel, Uprpanel;                    //answer panels
    public GameObject drawtxt;              //if the match is draw, then this text come in screen


    public Text txtQueLwr, txtQesUpr;                                           //ques text field upper and lower
    public Text txtLwrOpt1, txtLwrOpt2, txtLwrOpt3;                             //lower options text field
    public Text txtUprOpt1, txtUprOpt2, txtUprOpt3;                             //upper options text field
    public Text scoreLwrtext, scoreUprtxt;                                      //score text of the player
    public Text countxtUpr, countxtLwr;                                         //Count time till match is over

    static int comint = 0;
    //pehle enable me questions aage badhega..... and set the score to 0 initialy..
    void OnEnable()
    {

     

        // A fresh interstitial is requested each match; TimeDuration shows it at the end.
        addmob.instance.RequestInterstitial();      //request the interstitial once on start

        Lwrpanel.SetActive(true);
        Uprpanel.SetActive(true);

        // Both players start at question 0 of the same list and advance independently.
        quelwr = 0;
        queup = 0;                          //random array elements...will be scroll in next 30 sec
        scoreLwr = 0;                       //initial score set to 0
        scoreUpr = 0;
        scoreLwrtext.text = "" + scoreLwr;       //display score on screen
        scoreUprtxt.text = "" + scoreUpr;
        // TimeDuration, not counter, ends the match; counter only drives the countdown text.
        StartCoroutine(TimeDuration());
        counter = 30;                             //count 30 seconds till match doesnot over

        // This must run before GenNumberUp and GenNumberLwr, which read a, b and opr at index 0.
        Questions();         //this function fills entire question array with math equations of different types and difficuty level
        GenNumberUp();        //this function genereted random equation for top
        GenNumberLwr(); //this function generate random equation for bottom


    }

    // Use this for initialization
    void Start()
    {
        animtrlwr = animtrlwr.GetComponent<Animator>();
        animatrup = animatrup.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //showing the countdown till 30secs..........

        if (counter >= 0)
        {
            // Once counter drops below 0 it stops decreasing, so it rests just under zero.
            counter -= Time.deltaTime;
        }
        Debug.Log("" + (int)counter);
        // The int cast truncates toward zero: 29.98 shows 29 and -0.01 shows 0, so the display
        // never goes negative.
        countxtLwr.text = "" + (int)counter;
        countxtUpr.text = "" + (int)counter;
       
    }

    public void Homebtn()
    {
        winmusic.GetComponent<AudioSource>().enabled = false;           //any back ground music is working then it will be stop
        logic.ob.musicscren();
        pausescrn.SetActive(true);                          //pausescreen where volume can be handeled
        //set the all partical false
        particleLwr.SetActive(false);
        winerLwrTxt.SetActive(false);
        particleUp.SetActive(false);
        WinerUprTxt.SetActive(false);
        drawtxt.SetActive(false);
        // A timeScale of 0 also freezes the WaitForSeconds in TimeDuration, so the match clock
        // stops while paused; endscreen sets it back to 1.
        Time.timeScale = 0;                 //pause the game operation
    }

    public void Questions()         //generating random questions for entire que array
    {
        for (int i = 0; i < 40; i++)
        {
            // A modenbr of 1 mixes all four operators; 2 to 5 each fix one operator.
            if (logic.modenbr == 1)
            {
                opr[i] = OperatorsCreate(Random.Range(0, 4));
            }
            else if (logic.modenbr == 2)
            {
                opr[i] = OperatorsCreate(0);
            }
            else if (logic.modenbr == 3)
            {
                opr[i] = OperatorsCreate(1);
            }
            else if (logic.modenbr == 4)
            {
                opr[i] = OperatorsCreate(2);
            }
            else if (logic.modenbr == 5)
            {
                opr[i] = OperatorsCreate(3);
            }


            //numbers ranges of array decide according to the dificulty level

            if (PlayerPrefs.GetInt("difficulty") == 0)
            {
                rangemin = 1;
                // Random.Range with ints excludes the max, so 21 gives 1..20 and 51 gives 1..50.
                rangemax = 21;          //easy level  1 to 20 number
            }
            else if (PlayerPrefs.GetInt("difficulty") == 1)
            {
                rangemin = 1;
                rangemax = 51;      //intermediate level 1 to 50 number
            }
            else
            {
                rangemin = 1;
                rangemax = 100;     //Hard level  1 to 100 numers
            }

            // Both operands are at least 1, so b is never zero.
            a[i] = Random.Range(rangemin, rangemax);
            b[i] = Random.Range(rangemin, rangemax);

            // This runs for every operator, not just '/', so every pair has b dividing a: 12 and 5
            // are redrawn, 12 and 4 are kept. It always ends, since b = 1 divides anything.
            while (a[i] % b[i] != 0)           //sometime when division type equation come, remender is left, and write where the value digits are different
            {
                //best solution will is to regenerate the second equation
                a[i] = Random.Range(rangemin, rangemax);
                b[i] = Random.Range(rangemin, rangemax);
            }
        }
    }

    /// <summary>
    /// Shows the upper question at index queup with three options, then advances queup. The buttons
    /// check against anstrueup, which keeps the shown question's answer after the increment.
    /// </summary>
    public void GenNumberUp()
    {
         //cal acutal answer and all other different answer, 
        //generate accordingly so that all numbers like odd and even number comibe together

        anstrueup = calcAnswer(a[queup], b[queup], opr[queup]);

        ansup[0] = anstrueup;                       //Actual correct answer calcultaed from question

        // A nonzero offset keeps ansup[1] different from the correct answer.
        ansup[1] = ansup[0] + offsets[Random.Range(0, offsets.Length)];         //Half correct answer

        if (PlayerPrefs.GetInt("difficulty") == 2)              //high level increase the disocunt rage of generate  numbers
        {
            // Example for 6 * 3 on hard: correct 18, offset 7 gives 25, hard offset -20 gives -2.
            ansup[2] = ansup[0] + hardoffsets[Random.Range(0, hardoffsets.Length)];
        }
        else
        {
            // A second offset is stacked on ansup[1]. Since no two offsets cancel, this also
            // differs from ansup[0]: 18, 25, then -2 gives 23.
            ansup[2] = ansup[1] + offsets[Random.Range(0, offsets.Length)];
        }
        //equation display..............write it
        txtQesUpr.text = " " + a[queup] + " " + opr[queup] + " " + b[queup] + " = ?";
        //options filling..............
        //options are fill by random, so that correct option position randomly be postioned any place
        randfilup1 = Random.Range(0, 3);            //random number 0 to 2
        // The rejection loops leave three distinct indices in 0..2, a permutation. Each value
        // appears on exactly one button, and the correct one can land on any button.
        randfilup2 = Random.Range(0, 3);
        while (randfilup1 == randfilup2)
        {
            randfilup2 = Random.Range(0, 3);    //second number in array should be be same as first number
        }

        randfilup3 = Random.Range(0, 3);
        while (randfilup3 == randfilup1 || randfilup3 == randfilup2)
        {           //not to be same, keeping care
            randfilup3 = Random.Range(0, 3);
        }
        //filling true answer in a manner like each postion has proper equal chance to have true answer
        txtUprOpt1.text = "" + ansup[randfilup1];
        txtUprOpt2.text = "" + ansup[randfilup2];
        txtUprOpt3.text = "" + ansup[randfilup3];
        //..................................
        queup++;        /* next question index */
    }



    //below function work smae as above, onle diffrence is for lower equation bars......
    public void GenNumberLwr()
    {
        // Works like GenNumberUp for the lower player with its own index quelwr and its own random
        // draws, so the two option orders are independent.
        anstruelwr = calcAnswer(a[quelwr], b[quelwr], opr[quelwr]);
        anslwr[0] = anstruelwr;

        anslwr[1] = anslwr[0] + offsets[Random.Range(0, offsets.Length)];

        if (PlayerPrefs.GetInt("difficulty") == 2)
        {
            anslwr[2] = anslwr[0] + hardoffsets[Random.Range(0, hardoffsets.Length)];
        }
        else
        {
            anslwr[2] = anslwr[1] + offsets[Random.Range(0, offsets.Length)];
        }

        txtQueLwr.text = " " + a[quelwr] + " " + opr[quelwr] + " " + b[quelwr] + " = ?";

        randfillwr1 = Random.Range(0, 3);
        randfillwr2 = Random.Range(0, 3);
        while (randfillwr1 == randfillwr2)
        {
            randfillwr2 = Random.Range(0, 3);
        }

        randfillwr3 = Random.Range(0, 3);
        while (randfillwr3 == randfillwr1 || randfillwr3 == randfillwr2)
        {
            randfillwr3 = Random.Range(0, 3);
        }

        txtLwrOpt1.text = "" + anslwr[randfillwr1];
        txtLwrOpt2.text = "" + anslwr[randfillwr2];
        txtLwrOpt3.text = "" + anslwr[randfillwr3];

        quelwr++;
    }

    /// <summary>
    /// Maps 0..3 to '+', '-', '*', '/'; any other input gives '+'.
    /// </summary>
    public char OperatorsCreate(int op)             //operator array filling according to difficult level
    {
        switch (op)
        {
            case 0: return '+';
            case 1: return '-';
            case 2: return '*';
            case 3: return '/';
            default: return '+';
        }
    }

    //this function will calcute equaion according to operation symbols
    public int calcAnswer(int n1, int n2, char op)
    {
        switch (op)
        {
            case '+': return n1 + n2;
            case '-': return n1 - n2;
            case '*': return n1 * n2;
            // Integer division, exact here because Questions keeps b dividing a.
            case '/': return n1 / n2;
            default: return 78;
        }
    }



    //On option-1 of lower presseed........................
    public void optionLwrbtn1()
    {
        // The pressed button's value is compared with the correct answer rather than its slot.
        // This works because all three options always differ.
        if (anslwr[randfillwr1] == anstruelwr)          //If presseed button answer is coorect(onlyread this)
        {
            // Without this check, a second tap in the 0.4 s before GenNumberLwr runs would score
            // the same question twice.
            if (IsInvoking("GenNumberLwr"))             //already scored: the next question is on its way
            {
                return;
            }
            animtrlwr.Play("Lmmmmmmmm");

            LwrScorIm.color = Color.green;        //Make the relative image coloe update

            scoreLwr += 1;                              //score of lower updated
            scoreLwrtext.text = "" + scoreLwr;           //screen shows new score
            // Sounds play only when "soundmus" is 0, which is also what GetInt returns when the
            // key was never set.
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                // Disabling first makes the enable a fresh one even if an earlier answer's clip is
                // still on.
                rightmusic.GetComponent<AudioSource>().enabled = false; //after 0.6sec play the sound
                rightmusic.GetComponent<AudioSource>().enabled = true;  //set the right answer when play sound is off
                Invoke("audiocontroler", 0.6f);
            }
            // The old question stays on screen for 0.4 s; colorfun at 0.2 s clears the green
            // before it changes.
            Invoke("GenNumberLwr", 0.4f);           //Genrate other question
            Invoke("colorfun", 0.2f);               //After some second make ot question answer button white again
        }
        else       //Below option,  just change the option button and score name variable accordingly... everything is easy to udnerstand.
        {
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                wrongmusic.GetComponent<AudioSource>().enabled = false;
                wrongmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            // Wrong taps are not blocked while a next question is pending, so they still cost a
            // point.
            LwrScorIm.color = Color.red;
            LwrbtIm1.color = Color.red;

            Invoke("colorfun", 0.2f);

            // The score never drops below 0.
            if (scoreLwr > 0)
            {
                scoreLwr -= 1;
            }
            scoreLwrtext.text = "" + scoreLwr;
        }
    }

    /// <summary>
    /// Same as optionLwrbtn1, for the second lower button.
    /// </summary>
    public void optionLwrbtn2()
    {
        if (anslwr[randfillwr2] == anstruelwr)
        {
            if (IsInvoking("GenNumberLwr"))             //already scored: the next question is on its way
            {
                return;
            }
            animtrlwr.Play("Lmmmmmmmm");
            LwrScorIm.color = Color.green;

            scoreLwr += 1;
            scoreLwrtext.text = "" + scoreLwr;
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                rightmusic.GetComponent<AudioSource>().enabled = false;
                rightmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            Invoke("GenNumberLwr", 0.4f);
            Invoke("colorfun", 0.2f);
        }
        else
        {
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                wrongmusic.GetComponent<AudioSource>().enabled = false;
                wrongmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            LwrScorIm.color = Color.red;
            LwrbtIm2.color = Color.red;

            Invoke("colorfun", 0.2f);

            if (scoreLwr > 0)
            {
                scoreLwr -= 1;
            }
            scoreLwrtext.text = "" + scoreLwr;
        }
    }

    /// <summary>
    /// Same as optionLwrbtn1, for the third lower button.
    /// </summary>
    public void optionLwrbtn3()
    {
        if (anslwr[randfillwr3] == anstruelwr)
        {
            if (IsInvoking("GenNumberLwr"))             //already scored: the next question is on its way
            {
                return;
            }
            animtrlwr.Play("Lmmmmmmmm");
            LwrScorIm.color = Color.green;

            scoreLwr += 1;
            scoreLwrtext.text = "" + scoreLwr;
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                rightmusic.GetComponent<AudioSource>().enabled = false;
                rightmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            Invoke("GenNumberLwr", 0.4f);
            Invoke("colorfun", 0.2f);
        }
        else
        {
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                wrongmusic.GetComponent<AudioSource>().enabled = false;
                wrongmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            LwrScorIm.color = Color.red;
            LwrbtIm3.color = Color.red;

            Invoke("colorfun", 0.2f);

            if (scoreLwr > 0)
            {
                scoreLwr -= 1;
            }

            scoreLwrtext.text = "" + scoreLwr;
        }
    }

    /// <summary>
    /// Upper-player counterpart of optionLwrbtn1, checked against anstrueup and guarded on
    /// GenNumberUp.
    /// </summary>
    public void optionUprbtn1()
    {
        if (ansup[randfilup1] == anstrueup)
        {
            if (IsInvoking("GenNumberUp"))              //already scored: the next question is on its way
            {
                return;
            }
            animatrup.Play("mmmmmmmmmmm");
            UpScoreIm.color = Color.green;

            scoreUpr += 1;
            scoreUprtxt.text = "" + scoreUpr;
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                rightmusic.GetComponent<AudioSource>().enabled = false;
                rightmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            Invoke("GenNumberUp", 0.4f);
            Invoke("colorfun", 0.2f);
        }
        else
        {
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                wrongmusic.GetComponent<AudioSource>().enabled = false;
                wrongmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            UpScoreIm.color = Color.red;
            UpbtIm1.color = Color.red;

            Invoke("colorfun", 0.2f);

            if (scoreUpr > 0)
            {
                scoreUpr -= 1;
            }

            scoreUprtxt.text = "" + scoreUpr;
        }
    }

    public void optionUprbtn2()
    {
        if (ansup[randfilup2] == anstrueup)
        {
            if (IsInvoking("GenNumberUp"))              //already scored: the next question is on its way
            {
                return;
            }
            animatrup.Play("mmmmmmmmmmm");
            UpScoreIm.color = Color.green;

            scoreUpr += 1;
            scoreUprtxt.text = "" + scoreUpr;
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                rightmusic.GetComponent<AudioSource>().enabled = false;
                rightmusic.GetComponent<AudioSource>().enabled = true;
            }
            Invoke("audiocontroler", 0.6f);
            Invoke("GenNumberUp", 0.4f);
            Invoke("colorfun", 0.2f);
        }
        else
        {
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                wrongmusic.GetComponent<AudioSource>().enabled = false;
                wrongmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            UpScoreIm.color = Color.red;
            UpbtIm2.color = Color.red;

            Invoke("colorfun", 0.2f);

            if (scoreUpr > 0)
            {
                scoreUpr -= 1;
            }
            scoreUprtxt.text = "" + scoreUpr;
        }
    }

    public void optionUprbtn3()
    {
        if (ansup[randfilup3] == anstrueup)
        {
            if (IsInvoking("GenNumberUp"))              //already scored: the next question is on its way
            {
                return;
            }
            animatrup.Play("mmmmmmmmmmm");
            UpScoreIm.color = Color.green;

            scoreUpr += 1;
            scoreUprtxt.text = "" + scoreUpr;
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                rightmusic.GetComponent<AudioSource>().enabled = false;
                rightmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            Invoke("GenNumberUp", 0.4f);
            Invoke("colorfun", 0.2f);
        }
        else
        {
            if (PlayerPrefs.GetInt("soundmus") == 0)
            {
                wrongmusic.GetComponent<AudioSource>().enabled = false;
                wrongmusic.GetComponent<AudioSource>().enabled = true;
                Invoke("audiocontroler", 0.6f);
            }
            UpScoreIm.color = Color.red;
            UpbtIm3.color = Color.red;

            Invoke("colorfun", 0.2f);

            if (scoreUpr > 0)
            {
                scoreUpr -= 1;
            }
            scoreUprtxt.text = "" + scoreUpr;
        }
    }


    /// <summary>
    /// Resets both players' images, so it also clears a flash the other player got within the same
    /// 0.2 s.
    /// </summary>
    public void colorfun()
    {
        UpScoreIm.color = Color.white;       //if presseed color become white
        LwrScorIm.color = Color.white;

        LwrbtIm1.color = Color.white;
        LwrbtIm2.color = Color.white;
        LwrbtIm3.color = Color.white;

        UpbtIm1.color = Color.white;
        UpbtIm2.color = Color.white;
        UpbtIm3.color = Color.white;
    }


    public void audiocontroler()
    {
    }



    /// <summary>
    /// Runs on scaled time, so pausing stretches it. After 30 s the panels hide, so no more taps
    /// count. After 0.5 s more the result shows, and after a further 3.5 s the end screen follows.
    /// </summary>
    IEnumerator TimeDuration()
    {
        yield return new WaitForSeconds(30);                    //timebase game for 30sec not change

        // Hiding the panels first stops both scores from changing before they are compared.
        Lwrpanel.SetActive(false);              //panel removes
        Uprpanel.SetActive(false);

  
        //true partciale shows and win text
        yield return new WaitForSeconds(0.5f);
        winmusic.GetComponent<AudioSource>().enabled = true;



        // Only a strictly higher score wins; equal scores show drawtxt.
        if (scoreLwr > scoreUpr)
        {
            particleLwr.SetActive(true);            //win partical of lower player sets on screen
            winerLwrTxt.SetActive(true);
        }
        else if (scoreUpr > scoreLwr)
        {
            particleUp.SetActive(true);             //win particle of organge tunrs on sreen
            WinerUprTxt.SetActive(true);
        }
        else
        {
            //If match score is draw then this condition will run, only one text saying draw is display
            drawtxt.SetActive(true);
        }

        yield return new WaitForSeconds(3.5f);                                      //all thse hide afer 3.5 sec
        winmusic.GetComponent<AudioSource>().enabled = false;           //no back gorund music needed
        //..........
        if (scoreLwr > scoreUpr)
        {
            particleLwr.SetActive(false);
            winerLwrTxt.SetActive(false);
        }
        else
        {
            particleUp.SetActive(false);
            WinerUprTxt.SetActive(false);
        }
        drawtxt.SetActive(false);
        endscrn.SetActive(true);                                        //result screen startes
        Lwrpanel.SetActive(true);                //Answer panels back on for the next game
        Uprpanel.SetActive(true);

        playscren.SetActive(false);                                         //playsreen is off
        // This shows nothing unless the interstitial has finished loading.
        addmob.instance.ShowInterstitial();                     //adds called
    }


}
