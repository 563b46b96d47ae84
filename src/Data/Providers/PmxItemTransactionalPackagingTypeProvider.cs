namespace Fensanix.Sbo.Logex.Data.Providers
{
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Foundation.Data.Sbo.Providers.Generics;
    using Fensanix.Sbo.Logex.Data.BusinessObjects;

    /// <summary>
    /// Adds the packaging types of items' transactional info (PMX_IPTY).
    /// </summary>
    public class PmxItemTransactionalPackagingTypeProvider : SboGenericProvider<PmxItemTransactionalPackagingType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PmxItemTransactionalPackagingTypeProvider"/> class.
        /// </summary>
        public PmxItemTransactionalPackagingTypeProvider(SboConnection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Writes the packaging type.
        /// </summary>
        public void AddBO(PmxItemTransactionalPackagingType packagingType)
        {
            this.Connection.Execute(
                """INSERT INTO "PMX_IPTY" ("ItriKey", "PackagingTypeCode", "Quantity") VALUES ($1, $2, $3)""",
                packagingType.ItemTransactionalInfoKey,
                packagingType.PackagingTypeCode,
                packagingType.Quantity);
        }
    }
}
