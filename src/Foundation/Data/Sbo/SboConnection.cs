namespace Fensanix.Foundation.Data.Sbo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;

    using Npgsql;

    /// <summary>
    /// The connection to the SBO company database, and the one place that runs SQL on it.
    /// </summary>
    public class SboConnection
    {
        private readonly string connectionString;

        /// <summary>
        /// Initializes a new instance of the <see cref="SboConnection"/> class.
        /// </summary>
        public SboConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Gets the culture that values are formatted with in SQL text.
        /// </summary>
        public CultureInfo DbCultureInfo
        {
            get { return CultureInfo.InvariantCulture; }
        }

        /// <summary>
        /// Runs one statement with its positional parameters ($1, $2 ...) and reads its rows into memory.
        /// Each call opens a pooled connection, which an ambient transaction enlists.
        /// </summary>
        internal ISboRecordset Execute(string sql, params object[] parameters)
        {
            Collection<Dictionary<string, object>> rows = new Collection<Dictionary<string, object>>();
            using (NpgsqlConnection connection = new NpgsqlConnection(this.connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                foreach (object parameter in parameters)
                {
                    command.Parameters.Add(new NpgsqlParameter { Value = parameter ?? DBNull.Value });
                }

                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Dictionary<string, object> row = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[reader.GetName(i)] = reader.GetValue(i);
                        }

                        rows.Add(row);
                    }
                }
            }

            return new SboRecordset(rows);
        }
    }
}
