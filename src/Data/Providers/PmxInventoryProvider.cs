namespace Fensanix.Sbo.Logex.Data.Providers
{
    using Fensanix.Foundation.Data.Sbo;

    /// <summary>
    /// Writes stock (PMX_INVT).
    /// </summary>
    public class PmxInventoryProvider
    {
        private readonly SboConnection connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="PmxInventoryProvider"/> class.
        /// </summary>
        public PmxInventoryProvider(SboConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Puts one logistic carrier into stock at the location on the existing logistic unit.
        /// </summary>
        public void AddLogisticCarrierOnExistingSSCCForProduction(
            string storageLocationCode,
            string logisticCarrierCode,
            int productionOrderDocEntry,
            object argument4,
            int logisticUnitIdentKey)
        {
            this.connection.Execute(
                """INSERT INTO "PMX_INVT" ("ItemCode", "Quantity", "StorLocCode", "LogUnitIdentKey") VALUES ($1, $2, $3, $4)""",
                logisticCarrierCode,
                1,
                storageLocationCode,
                logisticUnitIdentKey);
        }
    }
}
