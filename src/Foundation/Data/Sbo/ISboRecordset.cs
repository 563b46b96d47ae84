namespace Fensanix.Foundation.Data.Sbo
{
    using System;

    /// <summary>
    /// The rows of a query, read one at a time.
    /// </summary>
    public interface ISboRecordset : IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether the recordset has passed its last row.
        /// </summary>
        bool EoF { get; }

        /// <summary>
        /// Moves to the next row.
        /// </summary>
        void MoveNext();

        /// <summary>
        /// Gets the value of the column in the current row as T; a null gives default(T).
        /// </summary>
        T GetTypedValue<T>(string column);
    }
}
