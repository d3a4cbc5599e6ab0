/*
 * Data shape for a movie row; the tests treat IsFeatured and IsTrending as flags where only the
 * value 1 counts as set.
 */
using System;

namespace NepflixProject.Models
{
    public class Movie
    {
        public int Id { get; set; }
        public string Language { get; set; }
        public DateTime ReleasedDate { get; set; }
        public int IsFeatured { get; set; }
        public int IsTrending { get; set; }
        public string Country { get; set; }
        public string Genres { get; set; }
    }
}
