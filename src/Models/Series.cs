/*
 * Data shape for a series row; the tests expect the series list to return only Id, SeriesId,
 * PosterUrl and SeriesTitle.
 */
namespace NepflixProject.Models
{
    public class Series
    {
        public int Id { get; set; }
        public string SeriesId { get; set; }
        public string PosterUrl { get; set; }
        public string SeriesTitle { get; set; }
        public string Language { get; set; }
        public string Country { get; set; }
    }
}
