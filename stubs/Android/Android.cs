// Stand-in for the parts of the Android SDK (Mono.Android) that the app calls: activity and its
// lifecycle, context, display metrics, the main looper, shared preferences kept in a file, media player,
// and interstitial ads. Plain stand-ins: the device is the console of stubs/Emulator.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.Content;
using Android.OS;

namespace Android
{
    /// <summary>
    /// What the device's hardware does, one line each, on the device's console.
    /// </summary>
    public static class Hardware
    {
        public static void Print(string line)
        {
            Console.WriteLine(line);
        }
    }
}

namespace Android.Util
{
    /// <summary>
    /// A fixed phone screen: 360 x 640 dp at density 3.
    /// </summary>
    public class DisplayMetrics
    {
        public int WidthPixels { get; } = 1080;
        public int HeightPixels { get; } = 1920;
        public float Density { get; } = 3;
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Content
{
    public class Context
    {
        public Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        void Apply();
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; private set; }

        internal static void SetContext(Context context)
        {
            Context = context;
        }
    }

    /// <summary>
    /// The Perform methods are the system's side of the lifecycle: the device calls them, on its main
    /// thread, and they call the activity's own On methods.
    /// </summary>
    public class Activity : Context
    {
        public void PerformCreate(Bundle savedInstanceState)
        {
            Application.SetContext(this);
            OnCreate(savedInstanceState);
        }

        public void PerformStart() => OnStart();
        public void PerformResume() => OnResume();
        public void PerformPause() => OnPause();
        public void PerformStop() => OnStop();
        public void PerformDestroy() => OnDestroy();

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    /// <summary>
    /// The main thread's message queue: everything the app runs on its main thread goes through it, one at
    /// a time. It is also that thread's SynchronizationContext, so awaits come back to it. A message
    /// posted after Quit is dropped; an exception is printed as the app's crash and the loop goes on.
    /// </summary>
    public class Looper : SynchronizationContext
    {
        public static Looper MainLooper { get; private set; }

        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public Thread Thread { get; }

        private Looper()
        {
            Thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            Thread.Start();
        }

        public static Looper PrepareMainLooper()
        {
            MainLooper = new Looper();
            return MainLooper;
        }

        public bool IsCurrentThread => Thread.CurrentThread == Thread;

        public void Post(Action action)
        {
            try
            {
                queue.Add(action);
            }
            catch (InvalidOperationException)
            {
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrentThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { d(state); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() => this;

        public void Quit() => queue.CompleteAdding();

        private void Loop()
        {
            SetSynchronizationContext(this);
            foreach (Action action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Hardware.Print("FATAL EXCEPTION: " + e);
                }
            }
        }
    }
}

namespace Android.Preferences
{
    /// <summary>
    /// The default shared preferences live in one file, so they survive a restart: the file named by the
    /// environment variable SHARED_PREFS_FILE, else shared_prefs.txt in the working folder. One line a
    /// value: type, key and value, tab-separated. Used from the main thread only, as the app does.
    /// </summary>
    public static class PreferenceManager
    {
        private static readonly Dictionary<string, SharedPreferences> perFile = new Dictionary<string, SharedPreferences>();

        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            string path = Path.GetFullPath(Environment.GetEnvironmentVariable("SHARED_PREFS_FILE") ?? "shared_prefs.txt");
            if (!perFile.TryGetValue(path, out SharedPreferences prefs))
                perFile[path] = prefs = new SharedPreferences(path);
            return prefs;
        }

        private class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
        {
            private readonly string path;
            private readonly Dictionary<string, object> values = new Dictionary<string, object>();

            public SharedPreferences(string path)
            {
                this.path = path;
                if (!File.Exists(path))
                    return;
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('\t', 3);
                    if (parts.Length < 3)
                        continue;
                    values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : parts[0] == "bool" ? bool.Parse(parts[2]) : (object)parts[2];
                }
            }

            public string GetString(string key, string defValue) => values.TryGetValue(key, out object v) && v is string s ? s : defValue;
            public int GetInt(string key, int defValue) => values.TryGetValue(key, out object v) && v is int i ? i : defValue;
            public bool GetBoolean(string key, bool defValue) => values.TryGetValue(key, out object v) && v is bool b ? b : defValue;
            public ISharedPreferencesEditor Edit() => this;

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            private ISharedPreferencesEditor Put(string key, object value)
            {
                values[key] = value;
                return this;
            }

            public void Apply()
            {
                var lines = new List<string>();
                foreach (var entry in values)
                    lines.Add((entry.Value is int ? "int" : entry.Value is bool ? "bool" : "string") + "\t" + entry.Key + "\t" + entry.Value);
                File.WriteAllLines(path, lines);
            }
        }
    }
}

namespace Android.Media
{
    /// <summary>
    /// The device's media player: it prints one line when it starts and when it stops playing.
    /// </summary>
    public class MediaPlayer
    {
        private readonly int resid;
        private bool playing;

        private MediaPlayer(int resid)
        {
            this.resid = resid;
        }

        public static MediaPlayer Create(Context context, int resid) => new MediaPlayer(resid);

        private bool looping;

        public bool Looping
        {
            get => looping;
            set
            {
                looping = value;
                if (value && playing)
                    Hardware.Print($"media player: looping 0x{resid:x}");
            }
        }

        public bool IsPlaying => playing;

        public void Start()
        {
            playing = true;
            Hardware.Print($"media player: start 0x{resid:x}");
        }

        public void Stop()
        {
            if (playing)
                Hardware.Print($"media player: stop 0x{resid:x}");
            playing = false;
        }

        public void Release()
        {
        }
    }
}

namespace Android.Gms.Ads
{
    /// <summary>
    /// Stand-in for the interstitial ads: no ad network, showing one prints a line.
    /// </summary>
    public class InterstitialAd
    {
        public InterstitialAd(Context context)
        {
        }

        public void Show()
        {
            Hardware.Print("interstitial ad: shown");
        }
    }
}
