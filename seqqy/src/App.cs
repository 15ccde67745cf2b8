/*
 * Starts the app on the Board page with the shared settings flag cleared, and uses the platform
 * audio service to pause music on sleep and restart it on start or resume, but only when music_on
 * is set.
 */
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace seqqy
{
    public class App : Application
    {
        /// <summary>
        /// Static, so one settings object is shared app-wide.
        /// </summary>
        public static GeneralSettings mGs = new GeneralSettings();
        public static Size ScreenSize;

      public App()
      {
            // Cleared before Board is constructed.
            mGs.partita_in_corso = false;

            MainPage = new Board();
        }

      protected override void OnStart()
      {
            if(mGs.music_on)
            {
                //background music
                DependencyService.Get<IAudio>().PlayMp3File("");
            }
        }

        protected override void OnSleep()
        {
            if (mGs.music_on)
            {
                DependencyService.Get<IAudio>().Stop();
            }
        }

        protected override void OnResume()
        {
            if (mGs.music_on)
            {
                DependencyService.Get<IAudio>().PlayMp3File("");
            }
        }
    }
}
