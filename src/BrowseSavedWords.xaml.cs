using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FSLBuddyApp.Models;

namespace FSLBuddyApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BrowseSavedWords : ContentPage
	{
		/// <summary>
		/// Is the page loading data (list of words)?
		/// </summary>
		private bool isLoading = false;
		public bool IsLoading
		{
			get { return isLoading; }
			set
			{
				isLoading = value;
				// The indicator overlays the list in the same bounds, so it must be hidden, not
				// just stopped.
				loading.IsVisible = value;
				loading.IsRunning = value;
			}
		}

		public BrowseSavedWords()
		{
			InitializeComponent();
			// Not awaited: the constructor returns at once and the list fills in later.
			LoadSavedWords();
		}

		/// <summary>
		/// Fills word list with saved words in local storage.
		/// </summary>
		private async void LoadSavedWords()
		{
			try
			{
				IsLoading = true;
				// The spinner is turned off before the empty check so it is hidden while the
				// no-videos alert shows and the page is popped.
				List<WordView> words = await App.Db.GetWordsAsync();  // Fill words from local storage
				IsLoading = false;

				if (words == null || words.Count == 0)
					await ShowNoWords();
				else
					wordList.ItemsSource = words;
			}
			catch (InvalidOperationException ex)
			{
				IsLoading = false;
				await Helpers.PageUtils.ShowError(this, ex, "An error occurred while connecting to the server. Please try again later.");
			}
		}

		/// <summary>
		/// Called when there are no words in local storage.
		/// </summary>
		private async System.Threading.Tasks.Task ShowNoWords()
		{
			await Xamarin.Forms.Application.Current.MainPage
				.DisplayAlert("No Saved Videos",
							  "There are currently no saved videos. Please browse for words first, then tap the Save Offline button to put them here.",
							  "OK");
			// Leaves the page once the alert is dismissed; an empty list has nothing to show.
			await Navigation.PopAsync();
		}

		/// <summary>
		/// Called when a word from the list is clicked.
		/// </summary>
		async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Assumes the selected item is a WordView, as set in ItemsSource.
			await Navigation.PushAsync(new ViewWord((WordView)e.SelectedItem));
		}
	}
}
