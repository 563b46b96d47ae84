namespace Fensanix.Foundation.Data.DbClient
{
    using System;
    using System.Globalization;
    using System.Text;

    using Fensanix.Foundation.Data.SqlClient;

    /// <summary>
    /// Builds the text of one query in the database's dialect.
    /// </summary>
    public class DbQueryBuilder
    {
        private readonly StringBuilder query = new StringBuilder();
        private readonly CultureInfo cultureInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbQueryBuilder"/> class.
        /// </summary>
        public DbQueryBuilder(CultureInfo cultureInfo)
        {
            this.cultureInfo = cultureInfo;
        }

        /// <summary>
        /// Gets the dialect's function that replaces a null by a value.
        /// </summary>
        public string IFNULL
        {
            get { return "COALESCE"; }
        }

        /// <summary>
        /// Appends each value, formatted with the culture: text as it is, numbers unquoted.
        /// </summary>
        public void Append(params object[] values)
        {
            foreach (object value in values)
            {
                this.query.Append(Convert.ToString(value, this.cultureInfo));
            }
        }

        /// <summary>
        /// Appends the format with its arguments filled in.
        /// </summary>
        public void AppendFormat(string format, params object[] args)
        {
            this.query.AppendFormat(this.cultureInfo, format, args);
        }

        /// <summary>
        /// Gets the value as a quoted text literal.
        /// </summary>
        public string AsString(string value)
        {
            return SqlCommandHelper.FormatAndEscapeColumnValue(value, this.cultureInfo);
        }

        /// <summary>
        /// Gets the query's text.
        /// </summary>
        public override string ToString()
        {
            return this.query.ToString();
        }
    }
}
