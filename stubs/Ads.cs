// Stand-in for Google's mobile ads service, which these machines cannot reach: an ad is ready once
// loaded and used up once shown; it plays until the user closes it on the console. The banner
// says on the console when it shows or hides.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddNetworkExtrasBundle(Java.Lang.Class adapterClass, Bundle networkExtras)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context) { }

        public string AdUnitId { get; set; }

        public bool IsLoaded { get; private set; }

        public event EventHandler RewardedVideoAdClosed;

        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
        }

        /// <summary>Plays the loaded ad until Enter is pressed on the console; without one, nothing shows.</summary>
        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            Console.WriteLine("[ad] " + AdUnitId + " is showing; press Enter to close it");
            Console.ReadLine();
            Console.WriteLine("[ad] " + AdUnitId + " closed");
            RewardedVideoAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AdView : View
    {
        ViewStates visibility = ViewStates.Gone;

        public AdView(Context context) : base(context) { }

        public string AdUnitId { get; set; }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[ad] banner " + AdUnitId + " created");
        }

        public ViewStates Visibility
        {
            get { return visibility; }
            set
            {
                if (value != visibility)
                    Console.WriteLine(value == ViewStates.Visible ? "[ad] banner shown" : "[ad] banner hidden");
                visibility = value;
            }
        }
    }
}

namespace Google.Ads.Mediation.Admob
{
    public class AdMobAdapter
    {
        public Java.Lang.Class Class { get; } = new Java.Lang.Class();
    }
}

namespace Java.Lang
{
    public class Class { }
}
