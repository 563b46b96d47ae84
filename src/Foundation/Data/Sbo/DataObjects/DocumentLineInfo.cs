namespace Fensanix.Foundation.Data.Sbo.DataObjects
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The fields of a document line to add.
    /// </summary>
    public class DocumentLineInfo
    {
        public SboLinkDocumentType BaseType { get; set; }

        public int BaseEntry { get; set; }

        public int BaseLine { get; set; }

        public string ItemCode { get; set; }

        public string ItemDescription { get; set; }

        public double Quantity { get; set; }

        public double QuantityPerUom { get; set; }

        public string Uom2 { get; set; }

        public double? QuantityUom2 { get; set; }

        public string WarehouseCode { get; set; }

        public string StorageLocationCode { get; set; }

        public int? LogisticUnitIdentKey { get; set; }

        public string QualityStatusCode { get; set; }

        public string BatchNumber1 { get; set; }

        public string BatchNumber2 { get; set; }

        public DateTime? BestBeforeDate { get; set; }

        public Dictionary<string, int> ListOfSerialNumbers { get; set; }
    }

    /// <summary>
    /// A reference to a document: its object type and entry.
    /// </summary>
    public class DocumentRef
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentRef"/> class.
        /// </summary>
        public DocumentRef(string objectType, int docEntry)
        {
            this.ObjectType = objectType;
            this.DocEntry = docEntry;
        }

        public string ObjectType { get; private set; }

        public int DocEntry { get; private set; }
    }

    /// <summary>
    /// A reason given for a document line.
    /// </summary>
    public class ReasonInfo
    {
    }
}
