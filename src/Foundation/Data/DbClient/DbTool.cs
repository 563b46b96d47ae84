namespace Fensanix.Foundation.Data.DbClient
{
    using System.Globalization;

    /// <summary>
    /// Builds SQL for the database, formatting values with its culture.
    /// </summary>
    public class DbTool
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DbTool"/> class.
        /// </summary>
        public DbTool(CultureInfo cultureInfo)
        {
            this.CultureInfo = cultureInfo;
        }

        public CultureInfo CultureInfo { get; private set; }

        /// <summary>
        /// Gets a new, empty query builder.
        /// </summary>
        public DbQueryBuilder GetQueryBuilder()
        {
            return new DbQueryBuilder(this.CultureInfo);
        }
    }
}
