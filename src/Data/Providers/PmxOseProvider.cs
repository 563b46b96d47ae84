namespace Fensanix.Sbo.Logex.Data.Providers
{
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Sbo.Logex.Data.DataObjects;

    /// <summary>
    /// Reads the storage elements: warehouses and locations (PMX_OSE).
    /// </summary>
    public class PmxOseProvider
    {
        private readonly SboConnection connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="PmxOseProvider"/> class.
        /// </summary>
        public PmxOseProvider(SboConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Gets the warehouse of the storage element, a warehouse's own code or a location's; null when
        /// there is none.
        /// </summary>
        public PmxOseWarehouseInfo GetPmxWarehouseInfo(string code)
        {
            ISboRecordset ose = this.connection.Execute("""SELECT "PmxWhsCode", "SboWhsCode" FROM "PMX_OSE" WHERE "Code" = $1""", code);
            return ose.EoF ? null : new PmxOseWarehouseInfo
            {
                PmxWarehouseCode = ose.GetTypedValue<string>("PmxWhsCode"),
                SboWarehouseCode = ose.GetTypedValue<string>("SboWhsCode"),
            };
        }
    }
}
