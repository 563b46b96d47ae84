namespace Fensanix.Foundation.Data.SqlClient
{
    using System;
    using System.Globalization;
    using System.Text;

    using Fensanix.Foundation.Data.DbClient;

    /// <summary>
    /// Escapes names and values for SQL text.
    /// </summary>
    public static class SqlCommandHelper
    {
        /// <summary>
        /// Gets the table name, quoted.
        /// </summary>
        public static string EscapeTableName(string tableName)
        {
            return EscapeColumnName(tableName);
        }

        /// <summary>
        /// Gets the column name, quoted.
        /// </summary>
        public static string EscapeColumnName(string columnName)
        {
            return "\"" + columnName.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Gets the column name, quoted and qualified by its quoted table name.
        /// </summary>
        public static string EscapeTableColumnName(string tableName, string columnName)
        {
            return EscapeTableName(tableName) + "." + EscapeColumnName(columnName);
        }

        /// <summary>
        /// Gets the value as SQL: text as a quoted literal, null as NULL, others formatted with the culture.
        /// </summary>
        public static string FormatAndEscapeColumnValue(object value, CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return "NULL";
            }

            string text = value as string;
            return text != null ? "'" + text.Replace("'", "''") + "'" : Convert.ToString(value, cultureInfo);
        }

        /// <summary>
        /// Appends the escaped table and column name.
        /// </summary>
        public static void AddTableColumnName(StringBuilder query, string tableName, string columnName)
        {
            query.Append(EscapeTableColumnName(tableName, columnName));
        }

        /// <summary>
        /// Appends the escaped table and column name.
        /// </summary>
        public static void AddTableColumnName(DbQueryBuilder query, string tableName, string columnName)
        {
            query.Append(EscapeTableColumnName(tableName, columnName));
        }
    }
}
