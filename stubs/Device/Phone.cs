// Stand-in for an Android device: it launches the activity marked MainLauncher, runs the app on
// one main thread as Android's looper does, and shows the screen as text. Alerts are shown as they
// come and answered with their button.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using CarouselView.FormsPlugin.Abstractions;
using InTheHand.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AndroidDevice
{
    public class Phone
    {
        readonly MainLooper looper;
        readonly TextWriter output;
        Page shownPage;

        Phone(TextWriter output)
        {
            this.output = output;
            looper = new MainLooper(output);
        }

        /// <summary>Starts the app in the named assembly as Android does: creates its launcher activity and calls OnCreate with no bundle.</summary>
        public static Phone Launch(TextWriter output, string appAssembly = "FSLBuddyApp.Droid")
        {
            var phone = new Phone(output);
            var activityType = Assembly.Load(appAssembly).GetTypes()
                .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            phone.looper.Send(_ =>
            {
                MessagingCenter.Subscribe<Page, AlertArguments>(phone, Page.AlertSignalName, (page, alert) => phone.ShowAlert(alert));
                var activity = Activator.CreateInstance(activityType);
                activityType.GetMethod("OnCreate", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(activity, new object[] { null });
            }, null);
            return phone;
        }

        /// <summary>Unsubscribes from alerts; the next Launch starts a new app.</summary>
        public void Close()
        {
            looper.Send(_ => MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName), null);
        }

        void ShowAlert(AlertArguments alert)
        {
            var button = alert.Accept ?? alert.Cancel;
            output.WriteLine($"alert: {alert.Title}: {alert.Message} [{button}]");
            alert.SetResult(alert.Accept != null);
        }

        /// <summary>The page on screen: the menu while it is presented, else the current page of each navigation stack.</summary>
        static Page VisiblePage()
        {
            var page = Application.Current.MainPage;
            while (true)
            {
                if (page is NavigationPage navigation)
                    page = navigation.CurrentPage;
                else if (page is MasterDetailPage menu)
                    page = menu.IsPresented ? menu.Master : menu.Detail;
                else
                    return page;
            }
        }

        /// <summary>What the screen shows, a line each, with what a tap on it does.</summary>
        List<(string Line, Action Tap)> Screen()
        {
            var page = VisiblePage();
            // Android tells a page when it comes on screen and when it leaves it.
            if (page != shownPage)
            {
                shownPage?.SendDisappearing();
                shownPage = page;
                page.SendAppearing();
            }
            var shown = new List<(string, Action)> { ($"page: {page.GetType().Name}{(page.Title == null ? "" : $" ({page.Title})")}", null) };
            Show(page, shown);
            return shown;
        }

        static void Show(Element element, List<(string, Action)> shown)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    shown.Add(($"label: {label.Text}", Tapper(label)));
                    break;
                case Image image:
                    shown.Add(($"image: {(image.Source as FileImageSource)?.File}", Tapper(image)));
                    break;
                case Button button:
                    shown.Add(($"button: {button.Text}", button.SendClicked));
                    break;
                case SearchBar searchBar:
                    shown.Add(($"search: {searchBar.Text}", null));
                    break;
                case MediaElement media:
                    shown.Add(($"video: {media.Source} ({media.CurrentState})", null));
                    break;
                case CarouselViewControl carousel:
                    foreach (var item in carousel.ItemsSource?.OfType<View>() ?? Enumerable.Empty<View>())
                        Show(item, shown);
                    break;
                case ListView list:
                    // Each row as the list's own item template shows it.
                    var index = 0;
                    foreach (var item in list.ItemsSource ?? new object[0])
                    {
                        var row = index++;
                        var cell = (ViewCell)list.ItemTemplate.CreateContent();
                        cell.BindingContext = item;
                        var texts = Enumerable.Prepend(cell.View.Descendants(), cell.View).OfType<Label>().Select(l => l.Text);
                        shown.Add(($"row: {string.Join(" ", texts)}", () => list.NotifyRowTapped(row, null)));
                    }
                    break;
            }
            if (!(element is ListView))
            {
                foreach (var child in ((IElementController)element).LogicalChildren)
                    Show(child, shown);
            }
        }

        /// <summary>A tap goes to the nearest tap gesture of the view or of a layout around it.</summary>
        static Action Tapper(View view)
        {
            for (Element e = view; e is View v; e = e.Parent)
            {
                var gesture = v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (gesture != null)
                    return () => gesture.SendTapped(v);
            }
            return null;
        }

        /// <summary>Shows the screen and returns it.</summary>
        public string Look()
        {
            string text = null;
            looper.Send(_ => text = string.Join(Environment.NewLine, Screen().Select(s => s.Line)), null);
            output.WriteLine(text);
            output.WriteLine();
            return text;
        }

        /// <summary>Taps the first thing on screen that shows the text.</summary>
        public void Tap(string text)
        {
            looper.Send(_ =>
            {
                var target = Screen().FirstOrDefault(s => s.Line.Substring(s.Line.IndexOf(": ") + 2) == text);
                if (target.Tap == null)
                    output.WriteLine($"nothing to tap shows \"{text}\"");
                else
                    target.Tap();
            }, null);
        }

        /// <summary>Types the text into the search bar on screen, in place of what it held.</summary>
        public void Type(string text)
        {
            looper.Send(_ =>
            {
                var searchBar = VisiblePage().Descendants().OfType<SearchBar>().FirstOrDefault();
                if (searchBar == null)
                    output.WriteLine("no search bar on screen");
                else
                    searchBar.Text = text;
            }, null);
        }

        /// <summary>Looks until the screen shows the text, or the time is up; returns the last screen.</summary>
        public string WaitFor(string text, int seconds = 15)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            string screen;
            while (!(screen = Look()).Contains(text) && DateTime.UtcNow < until)
                Thread.Sleep(200);
            return screen;
        }

        public static void Main(string[] args)
        {
            var phone = Launch(Console.Out);
            phone.Look();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var space = line.IndexOf(' ');
                var command = space < 0 ? line : line.Substring(0, space);
                var argument = space < 0 ? "" : line.Substring(space + 1);
                switch (command)
                {
                    case "tap": phone.Tap(argument); break;
                    case "type": phone.Type(argument); break;
                    case "look": break;
                    default: Console.WriteLine("commands: tap TEXT, type TEXT, look"); continue;
                }
                // What the command starts goes on while the screen is read; "look" shows it later.
                Thread.Sleep(300);
                phone.Look();
            }
        }

        /// <summary>The app's main thread: callbacks run one at a time, in order; a crash is shown, as Android's "app has stopped".</summary>
        sealed class MainLooper : SynchronizationContext
        {
            readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
            readonly TextWriter output;

            public MainLooper(TextWriter output)
            {
                this.output = output;
                new Thread(Loop) { IsBackground = true, Name = "main" }.Start();
            }

            void Loop()
            {
                SetSynchronizationContext(this);
                foreach (var (callback, state) in queue.GetConsumingEnumerable())
                {
                    try
                    {
                        callback(state);
                    }
                    catch (Exception e)
                    {
                        output.WriteLine($"crash: {e}");
                    }
                }
            }

            public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

            public override void Send(SendOrPostCallback d, object state)
            {
                var done = new TaskCompletionSource<bool>();
                Post(_ =>
                {
                    try
                    {
                        d(state);
                        done.SetResult(true);
                    }
                    catch (Exception e)
                    {
                        done.SetException(e);
                    }
                }, null);
                done.Task.GetAwaiter().GetResult();
            }
        }
    }
}
