/*
 * Fills an Android page with a vertical two-colour gradient before its child views are drawn, so
 * the content sits on top of it.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;


namespace FSLBuddyApp.Droid
{
    class MainPageRenderer: PageRenderer
    {
        public MainPageRenderer(Context context) : base(context)
        {

        }
        protected override void DispatchDraw(Canvas canvas)
        {
            // The gradient runs down the centre line from y=0 to the full Height, so Mirror tiling
            // is never reached inside the view.
            var gradient = new LinearGradient(Width / 2, 0, Width / 2, Height,
            Xamarin.Forms.Color.FromHex("#ee8217").ToAndroid(), Xamarin.Forms.Color.FromHex("#6b0563").ToAndroid(), Shader.TileMode.Mirror);

            var paint = new Paint()
            {
                Dither = true,
            };

            paint.SetShader(gradient);

            canvas.DrawPaint(paint);

            base.DispatchDraw(canvas);
        }
    }
}
