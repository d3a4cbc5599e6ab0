/*
 * Movie queries over the database inherited from Repository; each method loads every Movie row
 * with Fetch, then filters or searches that list in memory with LINQ.
 */
using NepflixProject.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NepflixProject.Repository
{
    public enum MovieType
    {
        Nepali, Hindi, Telugu, HindiDubbed
    }

    public class MovieRepository : Repository
    {
        public List<Movie> GetAll()
        {
            return db.Fetch<Movie>();
        }

        public List<Movie> GetAll(string movieType)
        {
            return db.Fetch<Movie>().Where(x => (x.Language == movieType.ToString())).ToList();
        }

        public List<Movie> GetByYear(int year)
        {
            return db.Fetch<Movie>().Where(x => x.ReleasedDate.Year == year).ToList();
        }

        public List<Movie> GetFeatured()
        {
            // IsFeatured and IsTrending are integer flags; only rows holding exactly 1 are kept.
            return db.Fetch<Movie>().Where(x => x.IsFeatured == 1).ToList();
        }

        /// <summary>
        /// Returns null when no row has the id.
        /// </summary>
        public Movie GetById(int id)
        {
            return db.Fetch<Movie>().FirstOrDefault(x => x.Id == id);
        }

        public List<Movie> GetTrending()
        {
            return db.Fetch<Movie>().Where(x => x.IsTrending == 1).ToList();
        }
        public List<Movie> GetAllByCountry(string countryName)
        {
            // Upper-casing both sides makes the match ignore case, so "nepal" finds movies stored
            // with Country "Nepal".
            return db.Fetch<Movie>().Where(x => x.Country.ToUpper() == countryName.ToUpper()).ToList();
        }

        public List<Movie> GetByGenre(string genre)
        {
            // Substring match that ignores case, so "drama" finds a movie whose Genres text is
            // "Action, Drama".
            return db.Fetch<Movie>().Where(x => x.Genres.Contains(genre, StringComparison.InvariantCultureIgnoreCase)).ToList();
        }
    }
}
