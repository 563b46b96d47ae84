namespace Fensanix.Foundation.Data.Sbo.Utilities
{
    using Fensanix.Foundation.Diagnostics;

    /// <summary>
    /// Runs queries on the SBO company database.
    /// </summary>
    public static class SboRecordsetHelper
    {
        /// <summary>
        /// Logs the query and runs it with its positional parameters.
        /// </summary>
        public static ISboRecordset RunQuery(ILog log, string query, SboConnection connection, params object[] parameters)
        {
            log.Debug(query);
            return connection.Execute(query, parameters);
        }
    }
}
