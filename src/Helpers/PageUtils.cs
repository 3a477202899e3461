/*
 * Page helpers that find the main menu at the top of the navigation stack and report an error
 * before leaving a page.
 */
using System;

using Xamarin.Forms;
using System.Threading.Tasks;

namespace FSLBuddyApp.Helpers
{
    public static class PageUtils
    {
        public static MainMenu MainMenuRoot()
        {
            // Returns the MainMenu only when it is the navigation page's current page. Any other
            // current page, or a root that is not a NavigationPage, gives null.
            if (Application.Current.MainPage is NavigationPage &&
                (Application.Current.MainPage as NavigationPage).CurrentPage is MainMenu)
            {
                return (Application.Current.MainPage as NavigationPage).CurrentPage as MainMenu;
            }
            else
            {
                return null;
            }
        }

        public static async Task ShowError(Page page, Exception e, string errorMessage)
        {
            await page.DisplayAlert("Error", errorMessage, "OK");
            await page.Navigation.PopAsync();
        }
    }
}
