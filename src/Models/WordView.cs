/*
 * Saved word row keyed by Id; VideoId names its .mp4 file.
 */
using SQLite;

namespace FSLBuddyApp.Models
{
    public class WordView
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string Name { get; set; }

        public int VideoId { get; set; }
    }
}
