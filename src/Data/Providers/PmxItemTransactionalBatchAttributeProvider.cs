namespace Fensanix.Sbo.Logex.Data.Providers
{
    using System.Collections.ObjectModel;

    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Sbo.Logex.Data.DataObjects;

    /// <summary>
    /// Writes the batch attributes of items' transactional info (PMX_ITBA).
    /// </summary>
    public class PmxItemTransactionalBatchAttributeProvider
    {
        private readonly SboConnection connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="PmxItemTransactionalBatchAttributeProvider"/> class.
        /// </summary>
        public PmxItemTransactionalBatchAttributeProvider(SboConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Adds each attribute to the transactional info, or updates its value where it has it already.
        /// </summary>
        public void AddUpdateBatchAttributes(Collection<BatchAttributeInfo> batchAttributes, int itemTransactionalInfoKey)
        {
            foreach (BatchAttributeInfo attribute in batchAttributes)
            {
                this.connection.Execute(
                    """
                    INSERT INTO "PMX_ITBA" ("ItriKey", "BatchAttributeCode", "Value") VALUES ($1, $2, $3)
                    ON CONFLICT ("ItriKey", "BatchAttributeCode") DO UPDATE SET "Value" = EXCLUDED."Value"
                    """,
                    itemTransactionalInfoKey,
                    attribute.BatchAttributeCode,
                    attribute.Value);
            }
        }
    }
}
