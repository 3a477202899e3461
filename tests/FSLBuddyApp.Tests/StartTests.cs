/*
 * Checks the app's start screen and menu navigation by reading the text describing the current
 * screen and asserting which page, images, labels and buttons it names.
 */
using Xunit;

namespace FSLBuddyApp.Tests
{
    public class StartTests : DeviceTest
    {
        public StartTests(AppFixture app) : base(app)
        {
        }

        [Fact]
        public void HomeShowsTheCarouselTheTilesAndTheMenuIcon()
        {
            var screen = phone.Look();

            // The page name has to lead the text, so StartsWith rather than Contains tells which
            // page is showing.
            Assert.StartsWith("page: Home", screen);
            Assert.Contains("image: hamburger.png", screen);
            foreach (var text in new[] { "image: carousel1.png", "image: carousel2.png", "image: carousel3.png",
                                         "label: Word", "label: Category", "label: Week", "label: Saved Words" })
                Assert.Contains(text, screen);
        }

        [Fact]
        public void MenuOpensAPageWhoseBackIconReturnsHome()
        {
            var menu = TapThrough("hamburger.png");
            Assert.Contains("button: What is FSL", menu);
            Assert.Contains("button: Enrol Now", menu);
            Assert.Contains("button: About", menu);

            // This runs after the menu tap, so About is reached from the opened menu.
            var about = TapThrough("About");
            Assert.StartsWith("page: About", about);
            Assert.Contains("image: back.png", about);
            Assert.Contains("Example College", about);

            Assert.StartsWith("page: Home", TapThrough("back.png"));
        }
    }
}
