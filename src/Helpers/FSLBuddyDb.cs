/*
 * Keeps saved words in a local SQLite table and stores one downloaded video file per word next to
 * the database. Adding a word downloads its video before inserting the row. Removing a word
 * deletes the file before the row. Both steps name the file by VideoId.
 */
using FSLBuddyApp.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace FSLBuddyApp.Helpers
{
    public class FSLBuddyDb
    {
        readonly SQLiteAsyncConnection db;

        public FSLBuddyDb()
        {
            var dbpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            db = new SQLiteAsyncConnection(System.IO.Path.Combine(dbpath, "FSLBuddy.db"), true);
            // The table is created synchronously in the constructor, so every query made after
            // construction finds it.
            db.CreateTableAsync<WordView>().Wait();
        }

        public Task<List<WordView>> GetWordsAsync()
        {
            return db.Table<WordView>().ToListAsync();
        }

        /// <summary>
        /// The row is saved once its video file is downloaded; a failed download leaves no file
        /// and no row, and its WebException reaches the caller.
        /// </summary>
        public async Task<int> AddWordAsync(WordView word)
        {
            var dbpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var path = System.IO.Path.Combine(dbpath, word.VideoId + ".mp4");

            using (WebClient client = new WebClient())
            {
                try
                {
                    await client.DownloadFileTaskAsync(new Uri(App.BaseUrl + "/videos/" + word.VideoId), path);
                }
                catch (WebException)
                {
                    System.IO.File.Delete(path);
                    throw;
                }
            }

            // InsertOrReplace keys on the Id primary key, so adding a word whose Id already exists
            // replaces that row instead of failing.
            return await db.InsertOrReplaceAsync(word);
        }

        public Task<int> RemoveWordAsync(WordView word)
        {
            var dbpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // File.Delete does not throw when the file is absent, so the row is still deleted if
            // the video was never downloaded.
            System.IO.File.Delete(System.IO.Path.Combine(dbpath, word.VideoId + ".mp4"));
            return db.DeleteAsync(word);
        }

        public Task<WordView> GetWordAsync(int id)
        {
            return db.Table<WordView>()
                .Where(i => i.Id == id)
                .FirstOrDefaultAsync();
        }
    }
}
