// Stand-in for the phone itself: the Xamarin.Forms platform services (one main thread with a work queue,
// timers, animation ticks, named font sizes, RuntimePlatform "Android"), the system styles, and the
// platform's own services that the app asks DependencyService for. Nothing is drawn.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>The device: starts once per process and runs the app's main thread.</summary>
    public static class PhoneDevice
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static Thread mainThread;
        static int busy;
        /// <summary>The app's process: a new start of the app ends the timers of the one before.</summary>
        internal static int Process;
        static readonly object startLock = new object();

        /// <summary>Raised (on the main thread) after each piece of main-thread work.</summary>
        public static event Action AfterWork;
        /// <summary>Errors thrown by main-thread work that nobody awaited (a real phone would crash).</summary>
        public static readonly List<Exception> Crashes = new List<Exception>();
        /// <summary>Set when the app asked the platform to quit.</summary>
        public static bool HasQuit { get; internal set; }
        /// <summary>URLs that the app asked the phone to open.</summary>
        public static readonly List<string> OpenedUris = new List<string>();

        public static bool IsMainThread => Thread.CurrentThread == mainThread;

        public static void Start()
        {
            lock (startLock)
            {
                if (mainThread != null)
                    return;
                mainThread = new Thread(Loop) { IsBackground = true, Name = "Phone main thread" };
                mainThread.Start();
                Device.Info = new PhoneDeviceInfo();
                Device.PlatformServices = new PhonePlatformServices();
                Device.SetIdiom(TargetIdiom.Phone);
                Device.SetFlags(new string[0]);
                Ticker.SetDefault(new PhoneTicker());
                DependencyService.Register<ISystemResourcesProvider, PhoneSystemResources>();
                DependencyService.Register<IDeserializer, PhoneDeserializer>();
                PhoneServices.Register();
            }
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                    AfterWork?.Invoke();
                }
                catch (Exception ex)
                {
                    lock (Crashes) Crashes.Add(ex);
                    Console.Error.WriteLine("phone: unhandled " + ex);
                }
                finally
                {
                    Interlocked.Decrement(ref busy);
                }
            }
        }

        public static void Post(Action action)
        {
            Interlocked.Increment(ref busy);
            queue.Add(action);
        }

        /// <summary>Runs the action on the main thread and waits for it; its exception is rethrown here.</summary>
        public static void Invoke(Action action)
        {
            if (IsMainThread)
            {
                action();
                return;
            }
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try { action(); done.SetResult(true); }
                catch (Exception ex) { done.SetException(ex); }
            });
            done.Task.GetAwaiter().GetResult();
        }

        public static T Invoke<T>(Func<T> func)
        {
            T result = default(T);
            Invoke(() => { result = func(); });
            return result;
        }

        /// <summary>Waits until the main thread has had nothing to do for a moment (at most maxSeconds).</summary>
        public static void Settle(double maxSeconds = 5)
        {
            var end = DateTime.UtcNow.AddSeconds(maxSeconds);
            int idle = 0;
            while (DateTime.UtcNow < end && idle < 3)
            {
                Thread.Sleep(30);
                idle = Volatile.Read(ref busy) == 0 ? idle + 1 : 0;
            }
        }

        sealed class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => PhoneDevice.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => PhoneDevice.Invoke(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }
    }

    sealed class PhonePlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !PhoneDevice.IsMainThread;
        /// <summary>
        /// Always Light here, whatever the system theme; on Android it follows the device's night
        /// mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => PhoneDevice.Post(action);

        public Ticker CreateTicker() => new PhoneTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public Color GetNamedColor(string name) => Color.Default;

        // Android's sizes in sp.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        // Nothing is drawn: a text takes 8 units a character and 20 in height, anything else 40 x 40.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text;
            var size = text != null ? new Size(8 * text.Length, 20) : new Size(40, 40);
            return new SizeRequest(size);
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(uri, cancellationToken);
                return await response.Content.ReadAsStreamAsync();
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new PhoneStorage();

        public void OpenUriAction(Uri uri)
        {
            // Nothing is launched: the URI is only recorded and printed, where Android starts an
            // activity to view it.
            lock (PhoneDevice.OpenedUris) PhoneDevice.OpenedUris.Add(uri.ToString());
            PhoneServices.Print("opened " + uri);
        }

        public void QuitApplication()
        {
            PhoneDevice.HasQuit = true;
            PhoneServices.Print("the app quit");
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            int process = PhoneDevice.Process;
            timer = new Timer(_ => PhoneDevice.Post(() =>
            {
                if (process != PhoneDevice.Process || !callback())
                    timer.Dispose();
                else
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
            }), null, interval, Timeout.InfiniteTimeSpan);
        }
    }

    /// <summary>Animation ticks every 16 ms on the main thread.</summary>
    sealed class PhoneTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            timer = new Timer(_ => PhoneDevice.Post(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    /// <summary>A 720 x 1280 phone at scale 1.</summary>
    sealed class PhoneDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(720, 1280);
        public override Size ScaledScreenSize => new Size(720, 1280);
        public override double ScalingFactor => 1;
    }

    /// <summary>The system's named styles (Device.Styles).</summary>
    sealed class PhoneSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            // Each key maps to an empty Label style with no setters; Android's provider fills
            // these styles with the font size and colour of the theme's text appearances.
            foreach (var key in new[] { Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey,
                Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey })
                dictionary[key] = new Style(typeof(Label));
            return dictionary;
        }
    }

    /// <summary>Application.Properties kept in memory.</summary>
    sealed class PhoneDeserializer : IDeserializer
    {
        /// <summary>
        /// Static, so properties saved by one start of the app are read back by the next in the
        /// same process, but they are lost when the program exits; Xamarin.Forms on a device saves
        /// them to a file in the app's storage.
        /// </summary>
        static IDictionary<string, object> saved = new Dictionary<string, object>();

        public Task<IDictionary<string, object>> DeserializePropertiesAsync() =>
            Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>(saved));

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            saved = new Dictionary<string, object>(properties);
            return Task.CompletedTask;
        }
    }

    /// <summary>The app's own storage (the image cache of pictures from the web), in a temporary folder.</summary>
    sealed class PhoneStorage : IIsolatedStorageFile
    {
        /// <summary>
        /// The folder is named by the process id, so each run of the program starts with an empty
        /// store; an app's isolated storage keeps its files between launches.
        /// </summary>
        static readonly string root = Path.Combine(Path.GetTempPath(), "garmerel-phone-" + Environment.ProcessId);

        static string Full(string path) => Path.Combine(root, path);
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult<DateTimeOffset>(File.GetLastWriteTimeUtc(Full(path)));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
