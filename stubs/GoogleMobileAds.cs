// Stand-in for Google's mobile ads SDK (GoogleMobileAds.Api): no network, a loaded ad is loaded, Show prints one line.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = request != null;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            System.Console.WriteLine("interstitial ad " + adUnitId + " shown");
        }
    }
}
