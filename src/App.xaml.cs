using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
    public partial class App : Application
    {
        static FSLBuddyApp.Helpers.FSLBuddyDb db;

        public App()
        {
            InitializeComponent();

            // Wrapping MainPage in a NavigationPage gives later pages a stack to push onto.
            MainPage = new NavigationPage(new MainPage())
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
