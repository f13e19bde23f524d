using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class addmob : MonoBehaviour {
    AdRequest request, request1, request2;
    InterstitialAd interstitial;
    public static addmob instance;

    void Awake()                //Adds set instance, so that we can call it ddirectly from other programs. It is not useful but just to fell free for calling
    {
        // The first instance becomes addmob.instance; a later one stays active but never replaces
        // it.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            return;
        }
    }



  
    void Start () {
        RequestInterstitial();
	}

    void OnEnable()
    {

        
    }


    void Update()
    {
    }

    public void RequestInterstitial()       //Adds intertial is made, but not uploaded....
    {
        string adid = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        // Each call builds a new InterstitialAd and drops the previous one, so the call from
        // Playtimebase.OnEnable discards any ad loaded earlier.
        interstitial = new InterstitialAd(adid);
        request1 = new AdRequest.Builder().Build();
        // With a 0 delay, loadinter still runs on a later frame rather than inline.
        Invoke("loadinter", 0f);
        Debug.Log("Adds interstisial");     //check in console

    }

    public void loadinter()
    {
        interstitial.LoadAd(request1);
        Debug.Log("Loading");       //sure for the load 
    }

    public void ShowInterstitial()
    {
        // If loading has not finished, nothing is shown and no retry is made.
        if(interstitial.IsLoaded())         //show the adds if the intersitial full screen add is loaded
        {
            Debug.Log("Adds Show");        //check in console for the show
            interstitial.Show();
        }
    }
    
}
