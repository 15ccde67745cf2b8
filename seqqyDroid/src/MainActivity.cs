using Android.App;
using Android.OS;
using Android.Gms.Ads;
using Xamarin.Forms;
using seqqy.Common;

namespace seqqy.Droid
{
    [Activity(Label = "seqqy", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            global::Xamarin.Forms.Forms.Init(this, bundle);
            // Board and waiter size everything from the screen in dp: pixels / density.
            var metrics = Resources.DisplayMetrics;
            App.ScreenSize = new Size(metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);
            // Board asks for an interstitial after a game over, when the purchase has not been made.
            MessagingCenter.Subscribe<ShowInterstitial>(this, "showInterstitial", (message) => new InterstitialAd(this).Show());
            LoadApplication(new App());
        }

        protected override void OnDestroy()
        {
            MessagingCenter.Unsubscribe<ShowInterstitial>(this, "showInterstitial");
            base.OnDestroy();
        }
    }
}
