namespace Fensanix.Sbo.Logex.Data.Providers
{
    using System;

    using Fensanix.Foundation.Data.Sbo;

    /// <summary>
    /// Finds and makes the transactional info of items (PMX_ITRI): an item's batch and best-before date.
    /// </summary>
    public class PmxItemTransactionalInfoProvider
    {
        private readonly SboConnection connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="PmxItemTransactionalInfoProvider"/> class.
        /// </summary>
        public PmxItemTransactionalInfoProvider(SboConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Gets the key of the row of the item, batch numbers and best-before date, nulls matching nulls;
        /// null when there is none.
        /// </summary>
        public int? GetItemTransactionalInfoKey(string itemCode, string batchNumber, string batchNumber2, DateTime? bestBeforeDate)
        {
            ISboRecordset records = this.connection.Execute(
                """
                SELECT "InternalKey" FROM "PMX_ITRI" WHERE "ItemCode" = $1 AND "BatchNumber" IS NOT DISTINCT FROM $2
                    AND "InternalBatchNumber" IS NOT DISTINCT FROM $3 AND "BestBeforeDate" IS NOT DISTINCT FROM $4
                """,
                itemCode,
                batchNumber,
                batchNumber2,
                bestBeforeDate);
            return records.EoF ? null : records.GetTypedValue<int>("InternalKey");
        }

        /// <summary>
        /// Gets the key of the row of the item, batch numbers and best-before date, made when there is none.
        /// </summary>
        public int? GetCreateItemTransactionalInfoKey(string itemCode, string batchNumber, string batchNumber2, DateTime? bestBeforeDate)
        {
            return this.GetItemTransactionalInfoKey(itemCode, batchNumber, batchNumber2, bestBeforeDate)
                ?? this.connection.Execute(
                    """
                    INSERT INTO "PMX_ITRI" ("ItemCode", "BatchNumber", "InternalBatchNumber", "BestBeforeDate")
                    VALUES ($1, $2, $3, $4) RETURNING "InternalKey"
                    """,
                    itemCode,
                    batchNumber,
                    batchNumber2,
                    bestBeforeDate).GetTypedValue<int>("InternalKey");
        }
    }
}
