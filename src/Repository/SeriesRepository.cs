/*
 * Series and episode queries on the inherited database; series lists are projected to anonymous
 * objects holding only Id, SeriesId, PosterUrl and SeriesTitle, typed as dynamic so the controller
 * can return them.
 */
using System;
using System.Collections.Generic;
using NepflixProject.Models;
using NPoco.Expressions;
using NPoco;
using System.Linq;
using System.Web;

namespace NepflixProject.Repository
{
    public class SeriesRepository : Repository
    {
        public enum SeriesType
        {
            Nepali, Hindi, Cartoon, Anime, Korean
        }
        public List<dynamic> GetAll()
        {
            return db.Fetch<Series>().Select(x => new { x.Id, x.SeriesId, x.PosterUrl, x.SeriesTitle }).ToList<dynamic>();
        }
        public List<dynamic> GetAll(string seriesType)
        {
            return db.Fetch<Series>().Where(x => x.Language == seriesType.ToString()).Select(x => new { x.Id, x.SeriesId, x.PosterUrl, x.SeriesTitle }).ToList<dynamic>();
        }
        public List<dynamic> GetAllByCountry(string countryName)
        {
            return db.Fetch<Series>().Where(x => x.Country.ToUpper() == countryName.ToUpper()).Select(x => new { x.Id, x.SeriesId, x.PosterUrl, x.SeriesTitle }).ToList<dynamic>();
        }

        /// <summary>
        /// Episodes link to a series through the string SeriesId column, not the numeric Id.
        /// </summary>
        public List<Episode> GetEpisodes(string seriesId)
        {
            return db.Fetch<Episode>().Where(x => x.SeriesId == seriesId).ToList();
        }

        /// <summary>
        /// Matches on episode number alone, so it returns the first episode with that number from
        /// any series, or null if none has it.
        /// </summary>
        public Episode GetEpisode(int episodeNo)
        {
            return db.Query<Episode>().Where(x => x.EpisodeNo == episodeNo).FirstOrDefault();
        }

    }
}
