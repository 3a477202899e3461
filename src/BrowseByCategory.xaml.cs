/*
 * Shows one list page in two modes, chosen by which constructor runs: with no argument it fetches
 * and lists all categories; with a category it fetches and lists that category's words. Whether
 * selectedCategory is null decides the mode, so tapping an item opens either a new page of this
 * type for that category or a word page.
 */
namespace FSLBuddyApp {
    using System;
    using System.Collections.Generic;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BrowseByCategory : global::Xamarin.Forms.ContentPage {

        private bool isLoading;

        private Models.CategoryView selectedCategory;

        /// <summary>
        /// The setter keeps the spinner's visibility and running state in step with the flag.
        /// </summary>
        public bool IsLoading {
            get {
                return this.isLoading;
            }
            set {
                isLoading = value;
                loading.IsVisible = value;
                loading.IsRunning = value;
            }
        }

        public BrowseByCategory() {
            InitializeComponent();
            PopulateItems();
        }

        public BrowseByCategory(Models.CategoryView category) {
            InitializeComponent();
            selectedCategory = category;
            PopulateWordsByCategory();
        }

        /// <summary>
        /// Called from the constructor without being awaited, so the page appears before the data
        /// arrives. Only InvalidOperationException is handled; in that case the spinner is cleared
        /// before the message is shown.
        /// </summary>
        private async void PopulateItems() {
            try {
                IsLoading = true;
                var retCategories = await Helpers.WSUtils.CallWebService<List<Models.CategoryView>>("categories");
                categoryList.ItemsSource = retCategories.Data;
                IsLoading = false;
            } catch(System.InvalidOperationException e) {
                IsLoading = false;
                await Helpers.PageUtils.ShowError(this, e, "An error occurred while connecting to the server. Please try again later.");
            }
        }

        private async void PopulateWordsByCategory() {
            try {
                Title = selectedCategory.Name;
                IsLoading = true;
                // With a category Id of 5, this requests "categories/5/words".
                var retWordsByCategory = await Helpers.WSUtils.CallWebService<List<Models.WordView>>("categories/" + selectedCategory.Id + "/words");
                categoryList.ItemsSource = retWordsByCategory.Data;
                IsLoading = false;
            } catch(System.InvalidOperationException e) {
                IsLoading = false;
                await Helpers.PageUtils.ShowError(this, e, "An error occurred while connecting to the server. Please try again later.");
            }
        }

        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs e) {
            // A null category means the list holds categories, so the cast matches the list's
            // items.
            if(selectedCategory == null) {
                await Navigation.PushAsync(new BrowseByCategory((Models.CategoryView)e.SelectedItem));
            } else {
                await Navigation.PushAsync(new ViewWord((Models.WordView)e.SelectedItem));
            }
        }
    }
}
