using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenu : MasterDetailPage
    {
        public MainMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pushes the page onto Detail's stack, so its NavBar back icon returns to Home, and
        /// closes the menu.
        /// </summary>
        async void Open(Page page)
        {
            IsPresented = false;
            await Detail.Navigation.PushAsync(page);
        }

        void OnWhatIsFSLClicked(object sender, EventArgs e)
        {
            Open(new WhatIsFSL());
        }

        void OnEnrolNowClicked(object sender, EventArgs e)
        {
            Open(new EnrolNow());
        }

        void OnAboutClicked(object sender, EventArgs e)
        {
            Open(new About());
        }
    }
}
