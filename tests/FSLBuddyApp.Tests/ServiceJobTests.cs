/*
 * Drives the app end to end on the text-screen Phone against the fixture's sign-video service,
 * whose answers come from data.json and videos/. Each test gets a freshly launched app with no
 * saved words from DeviceTest's constructor. It shares one server and data folder with the other
 * tests of the app collection, which run one at a time. Tests read the screen as "kind: text"
 * lines, wait with WaitFor for what the app loads asynchronously, and check alerts in the
 * collected output, since Phone answers them as they come.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FSLBuddyApp.Models;
using Xunit;

namespace FSLBuddyApp.Tests
{
    public class ServiceJobTests : DeviceTest
    {
        public ServiceJobTests(AppFixture app) : base(app)
        {
        }

        [Fact]
        public void SearchListsMatchingWordsAndAnEmptyBoxEmptiesTheList()
        {
            TapThrough("Word");
            phone.Type("mo");
            var screen = phone.WaitFor("row: Mother");
            Assert.Contains("row: Good Morning", screen);
            Assert.DoesNotContain("row: Hello", screen);

            // An empty box must clear the list rather than list every word.
            phone.Type("");
            Assert.DoesNotContain("row:", phone.Look());
        }

        [Fact]
        public void CategoryListsItsWordsAndAWordOpensItsPage()
        {
            TapThrough("Category", "Family");
            Assert.StartsWith("page: BrowseByCategory (Family)", phone.WaitFor("row: Father"));

            var word = TapThrough("Mother");
            Assert.StartsWith("page: ViewWord", word);
            Assert.Contains("label: Mother", word);
        }

        [Fact]
        public void WeeksListTheBuiltInWeeksFirstAndAServiceWeeksWords()
        {
            TapThrough("Week");
            var weeks = phone.WaitFor("row: Week 04");
            // Screen lines are joined with Environment.NewLine, so splitting on '\n' and trimming
            // drops any trailing '\r'.
            var rows = weeks.Split('\n').Where(l => l.StartsWith("row: ")).Select(l => l.Trim()).ToArray();
            Assert.Equal(new[] { "row: Week 01", "row: Week 02", "row: Week 03", "row: Week 04" }, rows);

            Assert.Contains("Week 1: DEAF 101 ORIENTATION", TapThrough("Week 01"));
            // back.png returns from the Week 01 page to the weeks list.
            TapThrough("back.png", "Week 03");
            var words = phone.WaitFor("row: Red");
            Assert.Contains("row: Hello", words);
            Assert.DoesNotContain("row: Mother", words);
        }

        [Fact]
        public async Task WordPageStreamsPausesResumesAndSavesOnce()
        {
            var word = TapThrough("Category", "Greetings", "Thank You");
            Assert.Contains("label: Thank You", word);
            Assert.Contains($"video: {app.BaseUrl}/videos/103 (Playing)", word);

            Assert.Contains("(Paused)", TapThrough("pause.png"));
            Assert.Contains("image: pause.png", TapThrough("play.png"));

            TapThrough("saveoffline.png");
            // The save runs asynchronously, so WaitFor is needed until the icon switches to its
            // disabled image.
            Assert.Contains("image: saveoffline_disabled.png", phone.WaitFor("image: saveoffline_disabled.png"));
            Assert.Contains("alert: Video Saved Offline", output.ToString());
            Assert.Equal(File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "videos", "103.mp4")), File.ReadAllBytes(app.VideoFile(103)));
            Assert.Equal("Thank You", (await App.Db.GetWordAsync(3)).Name);

            TapThrough("saveoffline_disabled.png");
            // Splitting on "alert:" gives one piece more than there are alerts, so Single means
            // tapping the disabled icon raised no second alert.
            Assert.Single(output.ToString().Split("alert:").Skip(1));
        }

        [Fact]
        public async Task SavedWordsListTheSavedWordsAndPlayTheSavedFile()
        {
            // The word is saved directly, so the page must play the local file rather than the
            // service's URL.
            await App.Db.AddWordAsync(new WordView { Id = 5, Name = "Father", VideoId = 105 });

            var word = TapThrough("Saved Words", "Father");
            Assert.Contains($"video: {app.VideoFile(105)} (Playing)", word);
            Assert.Contains("image: saveoffline_disabled.png", word);
        }

        [Fact]
        public void SavedWordsWithNoneSavedAlertsAndCloses()
        {
            TapThrough("Saved Words");
            Assert.StartsWith("page: Home", phone.WaitFor("page: Home"));
            Assert.Contains("alert: No Saved Videos", output.ToString());
        }

        [Fact]
        public async Task UnreachableServiceAlertsAnErrorAndClosesThePage()
        {
            TapThrough("Category", "Greetings", "Thank You");
            // Pointing BaseUrl at an address where no server is expected makes the download fail;
            // Dispose restores the fixture's address.
            App.BaseUrl = "http://127.0.0.1:9/api";
            // Saving offline saves nothing when the video can't be downloaded.
            TapThrough("saveoffline.png");
            Assert.StartsWith("page: BrowseByCategory (Greetings)", phone.WaitFor("page: BrowseByCategory"));
            Assert.Contains("alert: Error: An error occurred while connecting to the server.", output.ToString());
            Assert.Null(await App.Db.GetWordAsync(3));
            Assert.False(File.Exists(app.VideoFile(103)));

            TapThrough("back.png", "back.png", "Category");
            Assert.StartsWith("page: Home", phone.WaitFor("page: Home"));
            // Two error alerts are expected, one from the failed save and one from reopening
            // Category with the unreachable address.
            Assert.Equal(2, output.ToString().Split("alert: Error:").Length - 1);
        }
    }
}
