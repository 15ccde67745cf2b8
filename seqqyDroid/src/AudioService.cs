using Android;
using Android.Media;
using Android.App;
using seqqy.Resources;

[assembly: Xamarin.Forms.Dependency(typeof(seqqy.Droid.AudioService))]
namespace seqqy.Droid
{
    /// <summary>
    /// Dieser Audio-Service wird benutzt wenn die App auf dem
    /// Geräteraum mobile-Android läuft.
    /// </summary>
    public class AudioService : IAudio
    {
     
        private MediaPlayer _mediaPlayer;

        /// <summary>
        /// Plays the ring sound in a loop.
        /// </summary>
        /// <param name="fileName">Not used.</param>
        public bool PlayMp3File(string fileName)
        {
            if (_mediaPlayer != null)
            {
                _mediaPlayer.Stop();
                _mediaPlayer.Release();
            }
            // Always loads the bundled ring resource whatever file name is passed, and any earlier
            // player is stopped and released first so only one plays at a time.
            _mediaPlayer = MediaPlayer.Create(Application.Context, Resource.Raw.ring);
            _mediaPlayer.Start();
            _mediaPlayer.Looping = true; // Set looping 
             return (true);

        }

        public void Stop()
        {
            // Stopping without releasing keeps the player, but a stopped MediaPlayer needs
            // preparing again before Start works.
            if (_mediaPlayer != null)
                _mediaPlayer.Stop();
        }
       
        public bool PlayWavFile(string fileName)
        {
            // With no player yet, or a stopped one that would need preparing again, the ring is
            // loaded afresh as PlayMp3File does.
            if (_mediaPlayer == null || !_mediaPlayer.IsPlaying) return PlayMp3File(fileName);
            _mediaPlayer.Start();
            return (true);
        }

    }


}
