// Stand-in for the phone's Xamarin.Forms platform (the absent Android head): the platform services
// that Forms.Init would install, over a main thread of this process. Work posted to the main thread
// runs in order on the thread that called MainThread.Run; there is no screen, so nothing is drawn
// and native sizes are zero.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace OpmPhone
{
    /// <summary>The app's main (UI) thread: a queue of work run in order on one thread.</summary>
    public sealed class MainThread : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();
        private readonly Thread _thread = Thread.CurrentThread;

        public static MainThread Current { get; private set; }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        /// <summary>Work posted after this main thread has ended goes to the one running now, if any.</summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            try
            {
                _queue.Add((d, state));
            }
            catch (InvalidOperationException) when (_queue.IsAddingCompleted)
            {
                if (Current != this)
                    Current.Post(d, state);
            }
        }

        /// <summary>Runs <paramref name="body"/> on the calling thread, which becomes the main thread, until it ends.</summary>
        public static T Run<T>(Func<Task<T>> body)
        {
            var previous = SynchronizationContext.Current;
            var mainThread = Current = new MainThread();
            SetSynchronizationContext(mainThread);
            try
            {
                var task = body();
                task.ContinueWith(_ => mainThread._queue.CompleteAdding(), TaskScheduler.Default);
                foreach (var (callback, state) in mainThread._queue.GetConsumingEnumerable())
                    callback(state);
                return task.GetAwaiter().GetResult();
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }
    }

    public class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !MainThread.Current.IsCurrent;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => MainThread.Current.Post(_ => action(), null);

        public Ticker CreateTicker() => new TimerTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Large: return 18;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
                return new MemoryStream(await client.GetByteArrayAsync(uri, cancellationToken));
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No isolated storage on this machine.");

        public void OpenUriAction(Uri uri) => Console.WriteLine($"[phone] open {uri}");

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication() => Environment.Exit(0);

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
    }

    /// <summary>Animation ticks from a timer, delivered on the main thread.</summary>
    internal class TimerTicker : Ticker
    {
        private Timer _timer;

        protected override void EnableTimer() =>
            _timer = new Timer(_ => Device.BeginInvokeOnMainThread(() => SendSignals()), null, 16, 16);

        protected override void DisableTimer() => _timer?.Dispose();
    }

    internal class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    public static class Forms
    {
        /// <summary>What Forms.Init does on a phone: installs the platform services.</summary>
        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }
    }
}
