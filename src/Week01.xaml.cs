/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Week01 : ContentPage
    {
        public Week01()
        {
            // Loads the XAML layout into this page.
            InitializeComponent();
        }
    }
}
