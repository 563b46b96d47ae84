namespace Fensanix.Foundation.Data.Sbo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;

    /// <summary>
    /// A recordset over rows read into memory.
    /// </summary>
    internal class SboRecordset : ISboRecordset
    {
        private readonly Collection<Dictionary<string, object>> rows;
        private int index;

        /// <summary>
        /// Initializes a new instance of the <see cref="SboRecordset"/> class.
        /// </summary>
        public SboRecordset(Collection<Dictionary<string, object>> rows)
        {
            this.rows = rows;
        }

        /// <summary>
        /// Gets a value indicating whether the recordset has passed its last row.
        /// </summary>
        public bool EoF
        {
            get { return this.index >= this.rows.Count; }
        }

        /// <summary>
        /// Moves to the next row.
        /// </summary>
        public void MoveNext()
        {
            this.index++;
        }

        /// <summary>
        /// Gets the value of the column in the current row as T; a null gives default(T).
        /// </summary>
        public T GetTypedValue<T>(string column)
        {
            object value = this.rows[this.index][column];
            if (value == DBNull.Value)
            {
                return default(T);
            }

            return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Releases nothing: the rows are in memory.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
