using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
    public partial class App : Application
    {
        static FSLBuddyApp.Helpers.FSLBuddyDb db;

        /// <summary>
        /// The sign-video web service's address, without a trailing slash; FSLBUDDY_BASE_URL
        /// points the app at another server.
        /// </summary>
        public static string BaseUrl = Environment.GetEnvironmentVariable("FSLBUDDY_BASE_URL") ?? "https://ws.signvideos.example/api";

        public App()
        {
            InitializeComponent();

            // Wrapping MainMenu in a NavigationPage gives later pages a stack to push onto.
            MainPage = new NavigationPage(new MainMenu())
            {
                BarTextColor = Color.White
            };
        }

        public static FSLBuddyApp.Helpers.FSLBuddyDb Db
        {
            get
            {
                if (db == null)
                {
                    // Created lazily on first access and then reused, so every caller shares one
                    // database instance. The null check is not locked, so simultaneous first calls
                    // could each create one.
                    db = new FSLBuddyApp.Helpers.FSLBuddyDb();
                }
                return db;
            }
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
