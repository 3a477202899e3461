/*
 * Code-behind for a XAML page whose content is compiled from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnrolNow : ContentPage
    {
        public EnrolNow()
        {
            InitializeComponent();
        }
    }
}
