/*
 * One page shows one of two lists, depending on which constructor built it. Built without a week,
 * it loads the week list from the "weeks" web service; built with a week, it loads that week's
 * words. Whether selectedWeek is set decides both what is loaded and where a tapped item leads: a
 * week opens a new instance of this page in word mode, and a word opens ViewWord.
 */
using FSLBuddyApp.Helpers;
using FSLBuddyApp.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BrowseByWeek : ContentPage
    {
        private bool isLoading;
        /// <summary>
        /// Stays null in week-list mode; OnItemSelected relies on this to tell the two modes apart.
        /// </summary>
        private WeekView selectedWeek;

        public bool IsLoading
        {
            get => isLoading;

            set
            {
                isLoading = value;
                // Drives both the visibility and the animation of the loading indicator, so one
                // assignment shows or hides it.
                loading.IsVisible = value;
                loading.IsRunning = value;
            }
        }

        public BrowseByWeek()
        {
            InitializeComponent();
            PopulateItems();
        }

        public BrowseByWeek(WeekView week)
        {
            InitializeComponent();
            selectedWeek = week;
            PopulateWordsByWeek();
        }

        private async void PopulateItems()
        {
            try
            {
                IsLoading = true;

                var response = await WSUtils.CallWebService<List<WeekView>>("weeks");

                // Two fixed entries are put at the front with negative Ids to mark them as local;
                // OnItemSelected sends any Id below zero to a page chosen by Name rather than
                // loading words.
                response.Data.InsertRange(0, new List<WeekView>()
                {
                    new WeekView()
                    {
                        Id = -2,
                        Name = "Week 01"
                    },
                    new WeekView()
                    {
                        Id = -1,
                        Name = "Week 02"
                    }
                });

                weekList.ItemsSource = response.Data;
                IsLoading = false;
            }
            catch (InvalidOperationException e)
            {
                // Hides the spinner before showing the error; only InvalidOperationException is
                // caught here.
                IsLoading = false;

                await PageUtils.ShowError(this, e, "An error occurred while connecting to the server. Please try again later.");
            }
        }

        private async void PopulateWordsByWeek()
        {
            try
            {
                Title = selectedWeek.Name;
                IsLoading = true;

                // For a week with Id 5, the request path is "weeks/5/words".
                var response = await WSUtils.CallWebService<List<WordView>>($"weeks/{selectedWeek.Id}/words");

                weekList.ItemsSource = response.Data;
                IsLoading = false;
            }
            catch (InvalidOperationException e)
            {
                IsLoading = false;

                await PageUtils.ShowError(this, e, "An error occurred while connecting to the server. Please try again later.");
            }
        }

        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (selectedWeek == null)
            {
                WeekView week = (WeekView)e.SelectedItem;

                if (week.Id < 0)
                {
                    // A negative Id whose Name matches neither case pushes no page.
                    switch (week.Name)
                    {
                        case "Week 01":
                            await Navigation.PushAsync(new Week01());
                            break;

                        case "Week 02":
                            await Navigation.PushAsync(new Week02());
                            break;
                    }
                }
                else
                {
                    await Navigation.PushAsync(new BrowseByWeek(week));
                }
            }
            else
            {
                // In word mode the list holds WordView items, so the selected item is cast to that
                // type.
                await Navigation.PushAsync(new ViewWord((WordView)e.SelectedItem));
            }
        }
    }
}
