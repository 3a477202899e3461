/*
 * Applies this renderer to every Xamarin.Forms Button on Android through the assembly attribute.
 * Its drawing and element-change overrides only call the base ButtonRenderer, so buttons look as
 * the default renderer draws them.
 */
using Android.Content;
using InTheHand.Forms.Platform.Android;
using FSLBuddyApp.Droid;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using FSLBuddyApp;

[assembly: ExportRenderer(typeof(Button), typeof(FlatButtonRenderer))]

namespace FSLBuddyApp.Droid
{
    public class FlatButtonRenderer : ButtonRenderer
    {
        public FlatButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnDraw(Android.Graphics.Canvas canvas)
        {
            base.OnDraw(canvas);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
        }
    }
}
