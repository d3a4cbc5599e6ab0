/*
 * Web API controller for series and episodes, passing each request to SeriesRepository; the list
 * action returns only summary fields for each series.
 */
using NepflixProject.Models;
using NepflixProject.Repository;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;

namespace NepflixProject.Controllers
{
    public class SeriesController : ApiController
    {
        private SeriesRepository _seriesRepository;

        public SeriesController()
        {
            _seriesRepository = new SeriesRepository();
        }

        [HttpGet]
        public List<dynamic> Get()
        {
            return _seriesRepository.GetAll();
        }

        /// <summary>
        /// With no route attribute, these actions are picked by query parameter, as in
        /// api/series?seriesId=x or api/series?episodeNo=3.
        /// </summary>
        public List<Episode> GetEpisodes(string seriesId)
        {
            return _seriesRepository.GetEpisodes(seriesId);
        }

        public Episode GetEpisode(int episodeNo)
        {
            return _seriesRepository.GetEpisode(episodeNo);
        }
    }
}
