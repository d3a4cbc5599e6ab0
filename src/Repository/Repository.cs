using NepflixProject.Models;
using NPoco;
using NPoco.Expressions;
using System.Configuration;
using System.Data.Common;
using System.Web;

namespace NepflixProject.Repository
{
    public class Repository
    {
        /// <summary>
        /// Each use gets a database instance of its own, as one NPoco Database can't serve
        /// concurrent requests.
        /// </summary>
        public static IDatabase db => Connect();
        /// <summary>
        /// Uses the connection string and provider named "Nepflixdb" in Web.config.
        /// </summary>
        private static Database Connect()
        {
            var setting = ConfigurationManager.ConnectionStrings["Nepflixdb"];
            return new Database(
                      setting.ConnectionString,
                      DatabaseType.Resolve("", setting.ProviderName), DbProviderFactories.GetFactory(setting.ProviderName));
        }
    }
}
