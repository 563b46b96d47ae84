namespace Fensanix.Sbo.Logex.Data.Providers
{
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Foundation.Data.Sbo.Providers.Generics;
    using Fensanix.Sbo.Logex.Data.BusinessObjects;

    /// <summary>
    /// Reads and makes logistic units (PMX_LUID).
    /// </summary>
    public class PmxLogisticUnitIDProvider : SboGenericProvider<PmxLogisticUnitID>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PmxLogisticUnitIDProvider"/> class.
        /// </summary>
        public PmxLogisticUnitIDProvider(SboConnection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Gets the logistic unit; null when there is none.
        /// </summary>
        public PmxLogisticUnitID GetBO(int internalKey)
        {
            ISboRecordset unit = this.Connection.Execute("""SELECT "SSCC" FROM "PMX_LUID" WHERE "InternalKey" = $1""", internalKey);
            return unit.EoF ? null : new PmxLogisticUnitID { InternalKey = internalKey, SSCC = unit.GetTypedValue<string>("SSCC") };
        }

        /// <summary>
        /// Makes a logistic unit with the SSCC and returns its key.
        /// </summary>
        public int GenerateNewLogisticUnit(string sscc)
        {
            return this.Connection.Execute("""INSERT INTO "PMX_LUID" ("SSCC") VALUES ($1) RETURNING "InternalKey" """, sscc).GetTypedValue<int>("InternalKey");
        }
    }
}
