using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fensanix.Sbo.Logex.Zalrovio.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Fensanix.Foundation.Data.Sbo;

    /// <summary>
    /// The test database (ZALROVIO_DB), loaded by stubs/start-db.sh.
    /// </summary>
    internal static class Db
    {
        public static readonly SboConnection Connection = new SboConnection(
            Environment.GetEnvironmentVariable("ZALROVIO_DB") ?? "Host=/var/run/postgresql;Username=root;Database=zalrovio");

        /// <summary>
        /// Runs the statement with its parameters.
        /// </summary>
        public static ISboRecordset Run(string sql, params object[] parameters)
        {
            return Connection.Execute(sql, parameters);
        }

        /// <summary>
        /// Reads one column of every row.
        /// </summary>
        public static Collection<T> Column<T>(ISboRecordset records, string column)
        {
            Collection<T> values = new Collection<T>();
            for (; !records.EoF; records.MoveNext())
            {
                values.Add(records.GetTypedValue<T>(column));
            }

            return values;
        }

        /// <summary>
        /// Runs the statement and reads its column "Row" of every row, sorted.
        /// </summary>
        public static Collection<string> Rows(string sql, params object[] parameters)
        {
            return Sorted(Column<string>(Run(sql, parameters), "Row"));
        }

        /// <summary>
        /// Sorts the rows, so that rows of one rank compare in a fixed order.
        /// </summary>
        public static Collection<string> Sorted(IEnumerable<string> rows)
        {
            return new Collection<string>(rows.OrderBy(row => row, StringComparer.Ordinal).ToList());
        }
    }
}
