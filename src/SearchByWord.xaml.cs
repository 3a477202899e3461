using FSLBuddyApp.Helpers;
using FSLBuddyApp.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SearchByWord : ContentPage
    {
        /// <summary>
        /// Mirrors the page's busy state into the loading spinner; setting it shows or hides the
        /// indicator drawn over the word list.
        /// </summary>
        private Boolean isLoading;
        public Boolean IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                loading.IsVisible = value;
                loading.IsRunning = value;
            }
        }
		public SearchByWord()
		{
			InitializeComponent();
		}

        /// <summary>
        /// The selected item is handed straight to the word page.
        /// </summary>
        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            await Navigation.PushAsync(new ViewWord((WordView)e.SelectedItem));
        }

        /// <summary>
        /// Every keystroke starts its own delayed search for the text it typed; its results are shown
        /// only if that text is still in the box.
        /// </summary>
        private async void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            var text = searchBar.Text;
            if (text.Length > 0)
            {
                // Wait two seconds from user input before making web request
                await Task.Delay(2000);
                try
                {
                    IsLoading = true;
                    // The search text is escaped, so characters such as & and # stay part of it.
                    var response = await WSUtils.CallWebService<List<WordView>>("words/search?q=" + Uri.EscapeDataString(text));
                    if (text == this.searchBar.Text)
                        wordList.ItemsSource = response.Data;
                    IsLoading = false;
                }
                catch (InvalidOperationException ex)
                {
                    IsLoading = false;
                    await PageUtils.ShowError(this, ex, "An error occurred while connecting to the server. Please try again later.");
                }
            } else
            {
                // An empty box clears the list at once.
                wordList.ItemsSource = null;
            }
        }
    }
}
