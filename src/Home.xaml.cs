/*
 * Serves as the app's home page: it binds itself to a small view model holding three full-fill
 * cached carousel images and opens other pages in response to taps. The constructor builds the
 * page, then sets the view model as binding context. Each tap handler pushes a fresh page onto the
 * navigation stack.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FFImageLoading.Forms;

namespace FSLBuddyApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Home : ContentPage
    {
		/// <summary>
		/// Holds the carousel's items and reports when the whole collection is replaced.
		/// </summary>
		class CarouselViewModel : INotifyPropertyChanged
		{
			ObservableCollection<View> _carouselItemsSource;


			public event PropertyChangedEventHandler PropertyChanged;

			public CarouselViewModel()
			{
				// Each image stretches to fill its slot at full resolution, with no downsampling.
				CarouselItemsSource = new ObservableCollection<View>{
				
					new CachedImage{
	                    Source = "carousel1.png",
	                    DownsampleToViewSize = false,
						Aspect = Aspect.Fill,
	                },

					new CachedImage{
	                    Source = "carousel2.png",
	                    DownsampleToViewSize = false,
						Aspect = Aspect.Fill,
	                },

					new CachedImage{
	                    Source = "carousel3.png",
	                    DownsampleToViewSize = false,
						Aspect = Aspect.Fill,
	                }
				};

			}


			public ObservableCollection<View> CarouselItemsSource
			{
				get
				{
					return _carouselItemsSource;
				}
				set
				{
					_carouselItemsSource = value;
					// Replacing the collection raises a change notification so bindings pick up
					// the new instance.
					OnPropertyChanged("CarouselItemsSource");
				}
			}


			protected virtual void OnPropertyChanged(string propertyName)
			{
				// Skips raising the event when nothing has subscribed.
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
        public Home()
        {
            InitializeComponent();
			// Bindings on this page resolve against this new view model instance.
			BindingContext = new CarouselViewModel();
        }

		async void OnBrowseSavedTapped(object sender, EventArgs e)
		{
			// A new page instance is created on every tap, so repeated taps stack separate copies.
			await Navigation.PushAsync(new BrowseSavedWords());
		}

		async void OnSearchByWordTapped(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new SearchByWord());
		}

		async void OnBrowseByCategoryTapped(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new BrowseByCategory());
		}

		async void OnBrowseByWeekTapped(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new BrowseByWeek());
		}
    }
}
