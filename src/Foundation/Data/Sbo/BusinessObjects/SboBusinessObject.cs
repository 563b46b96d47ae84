namespace Fensanix.Foundation.Data.Sbo.BusinessObjects
{
    using System;
    using System.Collections.ObjectModel;

    using Fensanix.Foundation.Data.Sbo.DataObjects;

    /// <summary>
    /// A business object: the data of one record, used in a using block.
    /// </summary>
    public class SboBusinessObject : IDisposable
    {
        /// <summary>
        /// Releases nothing: a business object holds only data.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A document with its lines.
    /// </summary>
    public class SboDocument<TLine> : SboBusinessObject
        where TLine : SboDocumentLine
    {
        public int DocEntry { get; set; }

        public Collection<TLine> Lines { get; } = new Collection<TLine>();
    }

    /// <summary>
    /// A line of a document.
    /// </summary>
    public class SboDocumentLine : DocumentLineInfo
    {
        public int LineNum { get; set; }
    }
}
