namespace Fensanix.Sbo.Logex.Data.Providers
{
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Sbo.Logex.Data.DataObjects;

    /// <summary>
    /// Reads the add-on's data of items (OITM).
    /// </summary>
    public class PmxItemAllConnectionsProvider
    {
        private readonly SboConnection connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="PmxItemAllConnectionsProvider"/> class.
        /// </summary>
        public PmxItemAllConnectionsProvider(SboConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Loads the item's data into the info unless it holds that item already, and returns the item's
        /// quality status for production.
        /// </summary>
        public string GetQualityStatusCodeProduction(string itemCode, ref PmxItemInfo itemInfo)
        {
            if (itemInfo == null || itemInfo.ItemCode != itemCode)
            {
                ISboRecordset item = this.connection.Execute(
                    """
                    SELECT "ItemName", "ManBtchNum", "U_PMX_HBN2", "U_PMX_HBBD", "U_PMX_UOM2", "U_PMX_TLSN", "U_PMX_QSCP"
                    FROM "OITM" WHERE "ItemCode" = $1
                    """,
                    itemCode);
                itemInfo = new PmxItemInfo
                {
                    ItemCode = itemCode,
                    Description = item.GetTypedValue<string>("ItemName"),
                    HasBatchnumber = item.GetTypedValue<string>("ManBtchNum") == "Y",
                    HasSecondBatchNumber = item.GetTypedValue<string>("U_PMX_HBN2") == "Y",
                    HasBestBeforeDate = item.GetTypedValue<string>("U_PMX_HBBD") == "Y",
                    TrackLocationSerialNumber = item.GetTypedValue<string>("U_PMX_TLSN") == "Y",
                    Uom2 = item.GetTypedValue<string>("U_PMX_UOM2"),
                    QualityStatusCodeProduction = item.GetTypedValue<string>("U_PMX_QSCP"),
                };
            }

            return itemInfo.QualityStatusCodeProduction;
        }
    }
}
