namespace Fensanix.Sbo.Logex.Data.DataObjects
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// A logistic unit to receive from production, with the items on it.
    /// </summary>
    public class ProductionReceiptLogisticUnitInfo
    {
        public bool SetLUID { get; set; }

        public int? LUID { get; set; }

        public string LogisticCarrierCode { get; set; }

        public Collection<ProductionReceiptItemInfo> ItemsOnLogisticUnit { get; } = new Collection<ProductionReceiptItemInfo>();
    }

    /// <summary>
    /// An item to receive from production on the line of its production order.
    /// </summary>
    public class ProductionReceiptItemInfo
    {
        public int ProductionOrderLineNum { get; set; }

        public string LinedUpLocation { get; set; }

        public double Quantity { get; set; }

        public double? QuantityUom2 { get; set; }

        public BatchInfo BatchInfo { get; set; }

        public Collection<PackagingTypeInfo> ListOfPackagingTypes { get; set; }

        public Collection<BatchAttributeInfo> ListOfBatchAttributes { get; set; }

        public Collection<string> ListOfSerialNumbers { get; set; }
    }

    /// <summary>
    /// The batch data of a received item, and which of it to save on the production order.
    /// </summary>
    public class BatchInfo
    {
        public string BatchNumber { get; set; }

        public string BatchNumber2 { get; set; }

        public DateTime? BestBeforeDate { get; set; }

        public bool SaveBatchNumberOnProductionOrder { get; set; }

        public bool SaveBatchNumber2OnProductionOrder { get; set; }

        public bool SaveBestBeforeDateOnProductionOrder { get; set; }
    }

    /// <summary>
    /// A packaging type and its quantity.
    /// </summary>
    public class PackagingTypeInfo
    {
        public string PackagingTypeCode { get; set; }

        public double Quantity { get; set; }
    }

    /// <summary>
    /// A batch attribute and its value.
    /// </summary>
    public class BatchAttributeInfo
    {
        public string BatchAttributeCode { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// The add-on's data of an item (OITM).
    /// </summary>
    public class PmxItemInfo
    {
        public string ItemCode { get; set; }

        public string Description { get; set; }

        public bool HasBatchnumber { get; set; }

        public bool HasSecondBatchNumber { get; set; }

        public bool HasBestBeforeDate { get; set; }

        public bool TrackLocationSerialNumber { get; set; }

        public string Uom2 { get; set; }

        public string QualityStatusCodeProduction { get; set; }
    }

    /// <summary>
    /// The warehouse of a storage element: its own code and its SBO warehouse.
    /// </summary>
    public class PmxOseWarehouseInfo
    {
        public string PmxWarehouseCode { get; set; }

        public string SboWarehouseCode { get; set; }
    }
}
