/*
 * An absolute layout compiled from XAML; its constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PageFooter : AbsoluteLayout
	{
		public PageFooter()
		{
			InitializeComponent();
		}
	}
}
