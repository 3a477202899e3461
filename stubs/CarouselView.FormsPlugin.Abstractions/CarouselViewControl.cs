// Stand-in for the CarouselView.FormsPlugin plug-in: the carousel control the app's Home page
// binds, and its Android renderer's Init. Only the members the app calls.
using System.Collections;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public class CarouselViewControl : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl));

        /// <summary>The carousel's pages; a View item is shown as it is.</summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public StackOrientation Orientation { get; set; }

        public bool ShowArrows { get; set; }

        public bool ShowIndicators { get; set; }
    }
}

namespace CarouselView.FormsPlugin.Android
{
    public static class CarouselViewRenderer
    {
        /// <summary>Nothing to register: the carousel is drawn by the device.</summary>
        public static void Init()
        {
        }
    }
}
