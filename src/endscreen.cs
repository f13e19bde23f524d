using UnityEngine;

public class endscreen : MonoBehaviour {

    public GameObject starrtscrn, endscren, homscren;

    public void Restartbtn()
    {
        logic.ob.musicscren();              
        // Playtimebase.Homebtn sets timeScale to 0. Without restoring 1, the countdown and the
        // waits in TimeDuration stay frozen in the next match.
        Time.timeScale = 1;                 //Again enable the scren operation for another gome start
        starrtscrn.SetActive(true);         //startsreen enables and endscereen is disable
        endscren.SetActive(false);
    }

    public void Homebtn()                   //Go to home button, it will enable the homescreen from where we started to play, it will also diable all gmare cretated variables
    {
        logic.ob.musicscren();
        Time.timeScale = 1;                     //Again enable the scren operation for another gome start
        homscren.SetActive(true);               //logic for other two function is simlar..........
        starrtscrn.SetActive(false);            //a match left from the pause screen ends
        endscren.SetActive(false);
    }

}
