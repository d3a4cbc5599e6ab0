using NepflixProject.Models;
using NPoco;
using NPoco.Expressions;
using System.Web;

namespace NepflixProject.Repository
{
    public class Repository
    {
        /// <summary>
        /// One shared static database instance, created when the type is first used, serves every
        /// repository.
        /// </summary>
        public static IDatabase db = Connect();
        /// <summary>
        /// Uses the SqlClient provider for SQL Server.
        /// </summary>
        private static Database Connect()
        {
            return new Database(
                      "Server=tcp:moviesql.database.example,1433;Initial Catalog=Nepflixdb;Persist Security Info=true;User ID=<db-user>;Password=<db-password>;MultipleActiveResultSets=true;Encrypt=True;TrustServerCertificate=False;Connection Timeout=30;",
                      "System.Data.SqlClient");
        }
    }
}
