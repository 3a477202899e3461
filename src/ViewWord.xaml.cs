/*
 * Shows one word's sign video, playing the file saved under the local app data folder (named by
 * VideoId plus .mp4) when it exists and otherwise streaming it from the server. LoadVideo runs
 * from the constructor and sets isLocal, which the save button reads so that a stored word is not
 * saved again. A successful save sets the same flag and greys out the button.
 */
using InTheHand.Forms;
using System;
using System.IO;
using FSLBuddyApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FSLBuddyApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewWord : ContentPage
    {
        WordView word;
        /// <summary>
        /// True once the video is known to be on the device, either found at load or saved here.
        /// While set, taps on the save button do nothing.
        /// </summary>
        bool isLocal = false;

        bool isLoading;

        /// <summary>
        /// Setting this also shows or hides the spinner and starts or stops it, so assign the
        /// property rather than the field.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return isLoading;
            }

            set
            {
                isLoading = value;
                loading.IsVisible = value;
                loading.IsRunning = value;
            }
        }

        public ViewWord(WordView word)
        {
            InitializeComponent();
            this.word = word;
            LoadVideo();
        }

        /// <summary>
        /// The constructor does not wait for this, so the page shows before the delay below ends.
        /// </summary>
        async void LoadVideo()
        {

            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), word.VideoId + ".mp4");
            FileInfo file = new FileInfo(path);
            Word.Text = word.Name;
            if (file.Exists)
            {
                Media.Source = MediaSource.FromFile(path);
                isLocal = true;
                SaveOffline.Source = "saveoffline_disabled.png";
                Media.Play();
            }
            else
            {
                IsLoading = true;
                // Streamed from the address AddWordAsync downloads the saved file from.
                Media.Source = MediaSource.FromUri($"{App.BaseUrl}/videos/{word.VideoId}");
                Media.Play();
                // The spinner stays up for a fixed three seconds whatever the buffering state,
                // then Play is called again.
                await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(3));
                IsLoading = false;
                Media.Play();
            }
        }

        void ViewWord_Appearing(object sender, EventArgs e)
        {
            if (Media.CurrentState != MediaElementState.Playing)
            {
                Media.Play();
            }
        }

        void PlayPause_Tapped(object sender, EventArgs e)
        {
            // Only Playing and Paused are handled, so a tap in any other state changes nothing.
            if (Media.CurrentState == MediaElementState.Playing)
            {
                Media.Pause();
                PlayPause.Source = "play.png";
            }
            else if (Media.CurrentState == MediaElementState.Paused)
            {
                Media.Play();
                PlayPause.Source = "pause.png";
            }
        }

        async void SaveOffline_Tapped(object sender, EventArgs e)
        {
            if (!isLocal)
            {
                try
                {
                    // Only a WebException is caught; the flag and icon change only when the save
                    // finishes without one.
                    await App.Db.AddWordAsync(word);
                }
                catch (System.Net.WebException ex)
                {
                    await Helpers.PageUtils.ShowError(this, ex, "An error occurred while connecting to the server. Please try again later.");
                    return;
                }
                isLocal = true;
                SaveOffline.Source = "saveoffline_disabled.png";
                await DisplayAlert("Video Saved Offline", "The video was successfully saved. You may access it offline later in Browse Saved Words.", "OK");
            }
        }
    }
}
