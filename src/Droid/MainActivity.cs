/*
 * Starts the Android app in a portrait-locked activity that initialises Xamarin.Forms and its
 * plugins, then loads the shared App.
 */
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;

namespace FSLBuddyApp.Droid
{
    /// <summary>
    /// Rotation and screen-size changes are handled in place instead of recreating the activity.
    /// </summary>
    [Activity(Label = "FSL Buddy", MainLauncher = true, Icon = "@mipmap/ic_launcher", RoundIcon = "@mipmap/ic_launcher_round", Theme = "@style/MainTheme", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            base.OnCreate(bundle);

            // Forms is initialised first because the plugin renderers and the App built in
            // LoadApplication rely on it being ready.
            Xamarin.Forms.Forms.Init(this, bundle);
            InTheHand.Forms.Platform.Android.InTheHandForms.Init();
            CarouselView.FormsPlugin.Android.CarouselViewRenderer.Init();
            FFImageLoading.Forms.Droid.CachedImageRenderer.Init(true);
            LoadApplication(new App());
        }
    }
}
