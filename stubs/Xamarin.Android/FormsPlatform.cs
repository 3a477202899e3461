// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init gives
// the shared code its platform services, and LoadApplication marks every element of the app as
// shown, so its alerts and pending actions go through. The renderers only build: nothing draws.
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>Registers a renderer for an element type, as the Android platform's does.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            // Unlike the real Init, this one ignores the activity and bundle and takes the calling
            // thread's synchronization context as the main thread. With no context,
            // BeginInvokeOnMainThread runs actions inline.
            Device.PlatformServices = new AndroidPlatformServices(SynchronizationContext.Current);
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>The main thread is the synchronization context that called Init.</summary>
        class AndroidPlatformServices : IPlatformServices
        {
            readonly SynchronizationContext mainThread;

            public AndroidPlatformServices(SynchronizationContext mainThread)
            {
                this.mainThread = mainThread;
            }

            public bool IsInvokeRequired => mainThread != null && SynchronizationContext.Current != mainThread;

            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action)
            {
                if (mainThread == null)
                    action();
                else
                    mainThread.Post(_ => action(), null);
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => BeginInvokeOnMainThread(() =>
                {
                    if (!callback())
                        timer.Dispose();
                }), null, interval, interval);
            }

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                var hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }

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
            /// Every native size is capped at 100 by 40 whatever the content, where the real
            /// platform measures the Android view. A 300-wide constraint still gives 100, and a
            /// 60-wide one gives 60.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
                new SizeRequest(new Size(Math.Min(widthConstraint, 100), Math.Min(heightConstraint, 40)));

            /// <summary>
            /// Throws here, so anything that starts a Forms animation fails, where the real
            /// platform supplies a working ticker.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException("Nothing animates on this device.");

            public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
                throw new NotSupportedException("The app loads no images from the web.");

            public IIsolatedStorageFile GetUserStoreForApplication() =>
                throw new NotSupportedException("The app keeps its files in LocalApplicationData.");

            /// <summary>
            /// Opening a link throws here, where the real platform starts an Android view intent.
            /// </summary>
            public void OpenUriAction(Uri uri) => throw new NotSupportedException("No browser on this device.");

            public void QuitApplication()
            {
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Every element the app holds or gains counts as shown on the platform, as the real
        /// renderers mark it; without that, alerts and other pending actions wait for ever.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            void MarkShown(Element element)
            {
                if (element is VisualElement visual)
                    visual.IsPlatformEnabled = true;
            }

            Application.Current = application;
            foreach (var element in application.Descendants())
                MarkShown(element);
            application.DescendantAdded += (sender, e) => MarkShown(e.Element);
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public class PageRenderer
    {
        public PageRenderer(Context context)
        {
        }

        public int Width { get; protected set; }

        public int Height { get; protected set; }

        protected virtual void DispatchDraw(global::Android.Graphics.Canvas canvas)
        {
        }
    }

    public class ButtonRenderer
    {
        public ButtonRenderer(Context context)
        {
        }

        protected virtual void OnDraw(global::Android.Graphics.Canvas canvas)
        {
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color color) =>
            new global::Android.Graphics.Color((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
    }
}
