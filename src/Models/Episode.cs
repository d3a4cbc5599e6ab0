/*
 * Data shape for an episode, tied to its series through a SeriesId string.
 */
namespace NepflixProject.Models
{
    public class Episode
    {
        public string SeriesId { get; set; }
        public int EpisodeNo { get; set; }
    }
}
