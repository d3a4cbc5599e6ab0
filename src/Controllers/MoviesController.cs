/*
 * Web API controller exposing read-only movie queries as JSON; every action hands its parameters
 * straight to a MovieRepository and returns the result unchanged.
 */
using NepflixProject.Models;
using NepflixProject.Repository;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;

namespace NepflixProject.Controllers
{
    public class MoviesController : ApiController
    {
        /// <summary>
        /// Built in the constructor for each controller instance; the repository opens a fresh
        /// database object on each read.
        /// </summary>
        private MovieRepository _movieRepository;

        public MoviesController()
        {
            _movieRepository = new MovieRepository();
        }

        [HttpGet]
        public List<Movie> Get()
        {
            return _movieRepository.GetAll();
        }

        /// <summary>
        /// Reached through the default route, as in api/movies/5.
        /// </summary>
        public Movie Get(int id)
        {
            return _movieRepository.GetById(id);
        }

        /// <summary>
        /// Attribute route whose name is read from the query string, as in
        /// api/movies/country?name=nepal.
        /// </summary>
        [Route("api/movies/country")]
        public List<Movie> GetCountry(string name)
        {
            return _movieRepository.GetAllByCountry(name);
        }

        [Route("api/movies/year")]
        public List<Movie> GetYear(int year)
        {
            return _movieRepository.GetByYear(year);
        }

        [Route("api/movies/featured")]
        public List<Movie> GetFeatured()
        {
            return _movieRepository.GetFeatured();
        }

        [Route("api/movies/genre")]
        public List<Movie> GetGenre(string genre)
        {
            return _movieRepository.GetByGenre(genre);
        }

        [Route("api/movies/trending")]
        [HttpGet]
        public List<Movie> GetTrending()
        {
            return _movieRepository.GetTrending();
        }
    }
}
