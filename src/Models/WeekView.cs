/*
 * Plain data holder pairing a week's numeric Id with its name.
 */
namespace FSLBuddyApp.Models
{
    public class WeekView
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
