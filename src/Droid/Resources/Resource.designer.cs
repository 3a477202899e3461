// The ids of the resources in Resources/ that the code names, as the Android build generates them
// and Xamarin projects keep them.
namespace FSLBuddyApp.Droid
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int Tabbar = 0x7f030000;
            public const int Toolbar = 0x7f030001;
        }
    }
}
