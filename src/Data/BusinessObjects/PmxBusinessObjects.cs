namespace Fensanix.Sbo.Logex.Data.BusinessObjects
{
    using System;
    using System.Collections.ObjectModel;

    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Foundation.Data.Sbo.BusinessObjects;

    /// <summary>
    /// A production order (OWOR) with its component lines (WOR1).
    /// </summary>
    public class PmxProductionOrder : SboBusinessObject
    {
        public int DocEntry { get; set; }

        public string ItemCode { get; set; }

        public SboProductionOrderType Type { get; set; }

        public string ProductionLineCode { get; set; }

        public int? ProductionRun { get; set; }

        public string BatchNumber { get; set; }

        public string BatchNumber2 { get; set; }

        public DateTime? BestBeforeDate { get; set; }

        public Collection<PmxProductionOrderLine> Lines { get; } = new Collection<PmxProductionOrderLine>();
    }

    /// <summary>
    /// A component line of a production order.
    /// </summary>
    public class PmxProductionOrderLine
    {
        public int LineNum { get; set; }

        public string ItemCode { get; set; }

        public bool HasToBeLinedUp { get; set; }
    }

    /// <summary>
    /// A receipt from production (OIGN) with its lines (IGN1).
    /// </summary>
    public class PmxProductionReceipt : SboDocument<PmxProductionReceiptLine>
    {
        public int? ProductionRun { get; set; }
    }

    /// <summary>
    /// A line of a receipt from production.
    /// </summary>
    public class PmxProductionReceiptLine : SboDocumentLine
    {
        public int? ProductionRun { get; set; }

        public int ProductionBatch { get; set; }
    }

    /// <summary>
    /// A packaging type of an item's transactional info (PMX_IPTY).
    /// </summary>
    public class PmxItemTransactionalPackagingType : SboBusinessObject
    {
        public int ItemTransactionalInfoKey { get; set; }

        public string PackagingTypeCode { get; set; }

        public double Quantity { get; set; }
    }

    /// <summary>
    /// The link of a serial number to a document line (PMX_SELD).
    /// </summary>
    public class PmxSerialNumberLinkToDocument : SboBusinessObject
    {
        public int SerialKey { get; set; }

        public string BaseType { get; set; }

        public int BaseEntry { get; set; }

        public int BaseLine { get; set; }
    }

    /// <summary>
    /// A logistic unit (PMX_LUID).
    /// </summary>
    public class PmxLogisticUnitID : SboBusinessObject
    {
        public int InternalKey { get; set; }

        public string SSCC { get; set; }
    }
}
