// Stand-in for the Xamarin.FFImageLoading.Forms plug-in: CachedImage is a plain Xamarin.Forms
// Image, which does the work of Source and Aspect; no cache. Only the members the app calls.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public bool DownsampleToViewSize { get; set; }
    }
}

namespace FFImageLoading.Forms.Droid
{
    public static class CachedImageRenderer
    {
        /// <summary>Nothing to register: a CachedImage is drawn as an Image.</summary>
        public static void Init(bool enableFastRenderer)
        {
        }
    }
}
