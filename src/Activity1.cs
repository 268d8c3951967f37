using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using Microsoft.Xna.Framework;

namespace Monster_Run
{
    /// <summary>
    /// The app's activity: creates the game and runs it, and shows and hides the banner ad.
    /// </summary>
    public class Activity1 : AndroidGameActivity
    {
        AdView banner;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var game = new Game1();
            SetContentView(game);
            game.Run();
        }

        public void CreateBannerAd()
        {
            if (banner == null)
            {
                banner = new AdView(this);
                banner.AdUnitId = "ca-app-pub-0000000000000000/2222222222";
                banner.LoadAd(new AdRequest.Builder().Build());
            }
            banner.Visibility = ViewStates.Visible;
        }

        public void HideBannerAd()
        {
            banner.Visibility = ViewStates.Gone;
        }
    }
}
