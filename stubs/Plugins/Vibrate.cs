// Stand-in for Xam.Plugin.Vibrate (not served here): the device's vibrator prints one line a vibration.
using System;

namespace Plugin.Vibrate
{
    public class CrossVibrate
    {
        public static CrossVibrate Current { get; } = new CrossVibrate();

        public void Vibration(int milliseconds = 500)
        {
            Console.WriteLine("vibrator: {0} ms", milliseconds);
        }
    }
}
