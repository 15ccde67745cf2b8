// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init installs a plain platform (main thread, timers,
// ticker, system resources, modal pages) with no renderers; the screen is drawn by stubs/Emulator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            Ticker.SetDefault(new Platform.Android.AndroidTicker());
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResourcesProvider>();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Starts the application on the activity's first start and shows its MainPage; pausing and resuming
    /// the activity put the application to sleep and back.
    /// </summary>
    public class FormsApplicationActivity : Activity
    {
        private Application application;
        private bool started;
        private bool paused;

        protected void LoadApplication(Application application)
        {
            this.application = application;
            Application.Current = application;
            ((NavigationProxy)application.MainPage.Navigation).Inner = new ModalNavigation(application.MainPage);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (started)
                return;
            started = true;
            application.SendStart();
            application.MainPage.SendAppearing();
        }

        protected override void OnPause()
        {
            base.OnPause();
            paused = true;
            application.SendSleep();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (!paused)
                return;
            paused = false;
            application.SendResume();
        }
    }

    /// <summary>
    /// The modal pages over the main page: the page on top appears, the one it covers disappears.
    /// </summary>
    internal class ModalNavigation : NavigationProxy
    {
        private readonly Page mainPage;
        private readonly List<Page> modals = new List<Page>();

        public ModalNavigation(Page mainPage)
        {
            this.mainPage = mainPage;
        }

        private Page Top => modals.Count > 0 ? modals[modals.Count - 1] : mainPage;

        protected override IReadOnlyList<Page> GetModalStack() => modals;

        protected override Task OnPushModal(Page modal, bool animated)
        {
            Top.SendDisappearing();
            modals.Add(modal);
            modal.SendAppearing();
            return Task.CompletedTask;
        }

        protected override Task<Page> OnPopModal(bool animated)
        {
            Page modal = Top;
            modal.SendDisappearing();
            modals.Remove(modal);
            Top.SendAppearing();
            return Task.FromResult(modal);
        }
    }

    internal class AndroidPlatformServices : IPlatformServices
    {
        // Timers are kept here while they run, so the collector does not stop them.
        private static readonly HashSet<Timer> timers = new HashSet<Timer>();

        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

        public void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(action);

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// The theme is always light in this stub, whereas Xamarin.Forms on Android follows the
        /// device's night mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Looper looper = Looper.MainLooper;
            Timer timer = null;
            timer = new Timer(_ => looper.Post(() =>
            {
                if (timers.Contains(timer) && !callback())
                {
                    timers.Remove(timer);
                    timer.Dispose();
                }
            }), null, Timeout.Infinite, Timeout.Infinite);
            timers.Add(timer);
            timer.Change(interval, interval);
        }

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// This stub measures every view as zero size, whereas Xamarin.Forms on Android measures
        /// the view's native platform control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        /// <summary>
        /// These members throw in this stub, whereas Xamarin.Forms on Android computes the hashes,
        /// downloads the stream and opens the URI with the system.
        /// </summary>
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
    }

    /// <summary>
    /// Signals the animations every 16 ms, on the main thread.
    /// </summary>
    internal class AndroidTicker : Ticker
    {
        private readonly Looper looper = Looper.MainLooper;
        private Timer timer;

        protected override void EnableTimer()
        {
            timer = new Timer(_ => looper.Post(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    internal class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
