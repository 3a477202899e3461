// Stand-in for the InTheHand.Forms plug-in: a media element that keeps its source and its
// playing state, as the player would, without decoding any video. Only the members the app calls.
using Xamarin.Forms;

namespace InTheHand.Forms
{
    public enum MediaElementState
    {
        Closed,
        Playing,
        Paused
    }

    public sealed class MediaSource
    {
        readonly string location;

        MediaSource(string location)
        {
            this.location = location;
        }

        public static MediaSource FromFile(string path) => new MediaSource(path);

        public static MediaSource FromUri(string uri) => new MediaSource(uri);

        /// <summary>The file's path or the stream's address.</summary>
        public override string ToString() => location;
    }

    public class MediaElement : View
    {
        public bool IsLooping { get; set; }

        public bool AreTransportControlsEnabled { get; set; }

        public MediaSource Source { get; set; }

        public MediaElementState CurrentState { get; private set; }

        public void Play()
        {
            if (Source != null)
            {
                CurrentState = MediaElementState.Playing;
            }
        }

        public void Pause()
        {
            if (CurrentState == MediaElementState.Playing)
            {
                CurrentState = MediaElementState.Paused;
            }
        }
    }
}

namespace InTheHand.Forms.Platform.Android
{
    public static class InTheHandForms
    {
        /// <summary>Nothing to register: the element is shown by the device.</summary>
        public static void Init()
        {
        }
    }
}
