using UnityEngine;

public class logic : MonoBehaviour
{
    public static logic ob;
    public static int modenbr;                  //chosen mode: 1 mixed, 2 +, 3 -, 4 x, 5 /
    public AudioSource clickmusic;              //button click sound
    public GameObject gametype;                 //game type and difficulty panel

    void Awake()
    {
        // The last logic to wake is the one ob refers to.
        ob = this;
    }

    public void musicscren()                    //click sound of every button, when the sound is on
    {
        // A key never stored reads 0, so the click sound is on until "soundmus" is set otherwise.
        if (PlayerPrefs.GetInt("soundmus") == 0)
        {
            // Switching the source off and on makes it sound again; in the stub this adds one to
            // plays.
            clickmusic.GetComponent<AudioSource>().enabled = false;
            clickmusic.GetComponent<AudioSource>().enabled = true;
        }
    }

    public void Modebtn(int mode)               //mode screen buttons, each with its mode number
    {
        musicscren();
        modenbr = mode;
        gametype.SetActive(true);
    }
}
