/*
 * Checks App.Db's word store against the shared fixture's temporary data folder. Adding a word
 * saves its row and its video file, saving the same id again replaces the row, and removing
 * deletes both.
 */
using System.IO;
using System.Threading.Tasks;
using FSLBuddyApp.Models;
using Xunit;

namespace FSLBuddyApp.Tests
{
    [Collection("app")]
    public class FSLBuddyDbTests
    {
        readonly AppFixture app;

        public FSLBuddyDbTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public async Task SavesReadsReplacesAndRemovesAWord()
        {
            var db = App.Db;
            var word = new WordView { Id = 41, Name = "Hello", VideoId = 101 };

            await db.AddWordAsync(word);
            Assert.Equal("Hello", (await db.GetWordAsync(41)).Name);
            Assert.True(File.Exists(app.VideoFile(101)));

            // Saving the same word again replaces its row.
            await db.AddWordAsync(new WordView { Id = 41, Name = "Hello again", VideoId = 102 });
            Assert.Single(await db.GetWordsAsync(), w => w.Id == 41);
            Assert.Equal("Hello again", (await db.GetWordAsync(41)).Name);

            await db.RemoveWordAsync(word);
            Assert.Null(await db.GetWordAsync(41));
            // Removing with the first word object, whose VideoId is 101, must delete file 101 even
            // though the row last held 102.
            Assert.False(File.Exists(app.VideoFile(101)));

            // An id that was never saved reads as null rather than throwing.
            Assert.Null(await db.GetWordAsync(999));
        }
    }
}
