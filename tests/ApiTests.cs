/*
 * Each test inserts rows straight into the database through Repository.db, putting its marker into
 * Genres, Country, Language or SeriesId. It then calls an endpoint through an in-memory server and
 * keeps only the rows that carry the marker. Rows from other tests, or data already in the
 * database, never change the outcome. The last test skips HTTP and calls MovieRepository and
 * SeriesRepository directly.
 */
using NepflixProject.Repository;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Xunit;

namespace NepflixProject.Tests
{
    /// <summary>
    /// Calls the API in memory through WebApiConfig, and the repositories; each test tells its own rows by its marker.
    /// </summary>
    public class ApiTests
    {
        private readonly HttpClient _client;
        /// <summary>
        /// Format "N" gives 32 hex digits with no hyphens. xUnit builds a new instance for each
        /// test, so each test gets its own marker.
        /// </summary>
        private readonly string _marker = Guid.NewGuid().ToString("N");

        /// <summary>
        /// The configuration is filled by the same WebApiConfig.Register that Application_Start
        /// uses. HttpServer then runs the Web API pipeline in memory, so no port is opened.
        /// </summary>
        public ApiTests()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.EnsureInitialized();
            _client = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
        }

        /// <summary>
        /// The release date is set to 31 December of the given year, so the year filter matches it
        /// by year alone.
        /// </summary>
        private static int AddMovie(string genres, string country = "Nepal", int year = 2019, int featured = 0, int trending = 0, string language = "Nepali")
        {
            var db = Repository.Repository.db;
            db.Execute("INSERT INTO Movie (Language, ReleasedDate, IsFeatured, IsTrending, Country, Genres) VALUES (@0, @1, @2, @3, @4, @5)",
                language, new DateTime(year, 12, 31), featured, trending, country, genres);
            // The new Id is read back as the largest Id whose Genres equals the marked value.
            // Because that value is unique to the test, the match is the row just inserted.
            return db.ExecuteScalar<int>("SELECT MAX(Id) FROM Movie WHERE Genres = @0", genres);
        }

        private static void AddSeries(string seriesId, string language, string country)
        {
            Repository.Repository.db.Execute("INSERT INTO Series (SeriesId, PosterUrl, SeriesTitle, Language, Country) VALUES (@0, @1, @2, @3, @4)",
                seriesId, "http://localhost/poster.jpg", "Title " + seriesId, language, country);
        }

        /// <summary>
        /// Asserting status 200 before parsing means a failed call is reported by its status code
        /// rather than as a JSON parse error.
        /// </summary>
        private async Task<JToken> GetJson(string url)
        {
            var response = await _client.GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JToken.Parse(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Sorting the Ids lets tests compare exact arrays whatever order the API returns. Rows
        /// whose Genres lacks this test's marker are dropped.
        /// </summary>
        private async Task<int[]> MarkedIds(string url)
        {
            return (await GetJson(url)).Where(m => ((string)m["Genres"]).Contains(_marker)).Select(m => (int)m["Id"]).OrderBy(id => id).ToArray();
        }

        [Fact]
        public async Task GetAllAnswersJsonEvenToBrowsers()
        {
            var id = AddMovie(_marker);
            _client.DefaultRequestHeaders.Accept.ParseAdd("text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8");

            Assert.Equal(new[] { id }, await MarkedIds("api/movies"));
        }

        [Fact]
        public async Task ConcurrentRequestsAllSucceed()
        {
            // Fifty GETs run on thread-pool tasks through the one shared client. Every one of them
            // must return 200.
            var responses = await Task.WhenAll(Enumerable.Range(0, 50).Select(i => Task.Run(() => _client.GetAsync("api/movies"))));

            Assert.All(responses, r => Assert.Equal(HttpStatusCode.OK, r.StatusCode));
        }

        [Fact]
        public async Task GetByIdAnswersTheMovieOrNull()
        {
            var id = AddMovie(_marker, "India");

            Assert.Equal("India", (string)(await GetJson("api/movies/" + id))["Country"]);
            // An Id one million past the new row is taken as absent. The API is expected to answer
            // 200 with a JSON null body, not 404.
            Assert.Equal(JTokenType.Null, (await GetJson("api/movies/" + (id + 1000000))).Type);
        }

        [Fact]
        public async Task CountryIgnoresCase()
        {
            // The query upper-cases both "Land" and the marker. It must still match this row and
            // not the "Other" one.
            var id = AddMovie(_marker, "Land" + _marker);
            AddMovie(_marker, "Other" + _marker);

            Assert.Equal(new[] { id }, await MarkedIds("api/movies/country?name=LAND" + _marker.ToUpper()));
        }

        [Fact]
        public async Task YearFiltersOnReleaseYearAndRejectsNonNumbers()
        {
            var id = AddMovie(_marker, year: 1931);
            AddMovie(_marker, year: 1932);

            Assert.Equal(new[] { id }, await MarkedIds("api/movies/year?year=1931"));
            // A year that is not a number must fail with 400 before any filtering happens.
            Assert.Equal(HttpStatusCode.BadRequest, (await _client.GetAsync("api/movies/year?year=abc")).StatusCode);
        }

        [Fact]
        public async Task FeaturedAndTrendingAnswerTheFlaggedRows()
        {
            var featured = AddMovie(_marker, featured: 1);
            var trending = AddMovie(_marker, trending: 1);
            // Flags set to 2 show that only the value 1 counts as featured or trending.
            AddMovie(_marker, featured: 2, trending: 2);

            Assert.Equal(new[] { featured }, await MarkedIds("api/movies/featured"));
            Assert.Equal(new[] { trending }, await MarkedIds("api/movies/trending"));
        }

        [Fact]
        public async Task GenreMatchesAnyPartIgnoringCase()
        {
            // "DRAMA" must match "Drama" inside a comma-separated list, while the Comedy row is
            // left out.
            var id = AddMovie("Action, Drama " + _marker);
            AddMovie("Comedy " + _marker);

            Assert.Equal(new[] { id }, await MarkedIds("api/movies/genre?genre=DRAMA"));
        }

        [Fact]
        public async Task SeriesListsSummaryFieldsOnly()
        {
            AddSeries(_marker, "Korean", "Korea");

            var series = (JObject)(await GetJson("api/series")).Single(s => (string)s["SeriesId"] == _marker);
            // The property names are compared in order, so Language and Country must be absent and
            // the remaining four must keep this order.
            Assert.Equal(new[] { "Id", "SeriesId", "PosterUrl", "SeriesTitle" }, series.Properties().Select(p => p.Name));
        }

        [Fact]
        public async Task SeriesAnswersEpisodesBySeriesOrByNumber()
        {
            // A large random episode number makes the lookup by number hit only this test's row.
            // Episode 1 also exists under a second series id, so filtering by seriesId must skip
            // it.
            var episodeNo = new Random().Next(1000000, int.MaxValue);
            Repository.Repository.db.Execute("INSERT INTO Episode (SeriesId, EpisodeNo) VALUES (@0, 1), (@0, @1), (@2, 1)", _marker, episodeNo, "Other" + _marker);

            Assert.Equal(new[] { 1, episodeNo }, (await GetJson("api/series?seriesId=" + _marker)).Select(e => (int)e["EpisodeNo"]).OrderBy(n => n));
            Assert.Equal(_marker, (string)(await GetJson("api/series?episodeNo=" + episodeNo))["SeriesId"]);
            Assert.Equal(JTokenType.Null, (await GetJson("api/series?episodeNo=" + (episodeNo - 1))).Type);
        }

        [Fact]
        public void RepositoriesFilterByLanguageExactlyAndSeriesByCountryIgnoringCase()
        {
            // Languages that differ only in case check exact matching. The Series rows add
            // countries that differ in text, to check case-insensitive country filtering.
            var id = AddMovie(_marker, language: _marker);
            AddMovie(_marker, language: _marker.ToUpper());
            AddSeries("A" + _marker, _marker, "Land" + _marker);
            AddSeries("B" + _marker, _marker.ToUpper(), "Other" + _marker);

            Assert.Equal(new[] { id }, new MovieRepository().GetAll(_marker).Select(m => m.Id));
            var series = new SeriesRepository();
            // JArray.FromObject reads SeriesId from whatever element type GetAll returns.
            Assert.Equal(new[] { "A" + _marker }, JArray.FromObject(series.GetAll(_marker)).Select(s => (string)s["SeriesId"]));
            Assert.Equal(new[] { "A" + _marker }, JArray.FromObject(series.GetAllByCountry("LAND" + _marker)).Select(s => (string)s["SeriesId"]));
        }
    }
}
