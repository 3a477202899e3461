/*
 * Picks the nav bar icon once, when it is built, and on tap either pops the detail navigation
 * stack or sets IsPresented on the main menu root.
 */
using FSLBuddyApp.Helpers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NavBar : AbsoluteLayout
	{
        public NavBar()
        {
            InitializeComponent();
            // The icon is set only here, so it does not change after later navigation.
            if (PageUtils.MainMenuRoot() != null && !(PageUtils.MainMenuRoot().Detail is Home))
            {
                this.NavBarButton.Source = "back.png";
            }
            else
            {
                this.NavBarButton.Source = "hamburger.png";
            }
        }

        void OnMenuTapped (object sender, EventArgs e)
        {
            // Here the top page of the detail NavigationPage decides, not Detail itself as in the
            // constructor.
            if (PageUtils.MainMenuRoot() != null && !(((NavigationPage)PageUtils.MainMenuRoot().Detail).CurrentPage is Home))
            {
                PageUtils.MainMenuRoot().Detail.Navigation.PopAsync();
            } else
            {
                PageUtils.MainMenuRoot().IsPresented = true;
            }
        }
	}
}
