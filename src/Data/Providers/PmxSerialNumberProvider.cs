/*
 * Handles serial numbers of an item in three steps a caller combines: IsSerialNumberAllowed
 * reports numbers already in stock in PMX_SENU, GetCreateSerialNumberKeyList finds or inserts a
 * PMX_SENU row for each number and maps it to its key, and SerialNumbersAdded writes one PMX_SENH
 * history row per number for a document. The create step reuses an existing row whatever its stock
 * flag, so it never rejects a number in stock itself; only the check reports that.
 */
namespace Fensanix.Sbo.Logex.Data.Providers
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    using Fensanix.Foundation;
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Foundation.Data.Sbo.DataObjects;

    /// <summary>
    /// Checks, makes and records the serial numbers of items (PMX_SENU, PMX_SENH).
    /// </summary>
    public class PmxSerialNumberProvider
    {
        private readonly SboConnection connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="PmxSerialNumberProvider"/> class.
        /// </summary>
        public PmxSerialNumberProvider(SboConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Gets an error for each serial number that is in stock for the item already.
        /// </summary>
        public Collection<FensanixError> IsSerialNumberAllowed(
            string objectType,
            object argument2,
            object argument3,
            Collection<string> serialNumbers,
            int? itemTransactionalInfoKey,
            bool argument6,
            string pmxWarehouseCode,
            object argument8,
            object argument9,
            string storageLocationCode,
            int baseEntry,
            string baseType,
            string itemCode,
            int? logisticUnitIdentKey,
            object argument15)
        {
            Collection<FensanixError> errors = new Collection<FensanixError>();
            // One query checks all numbers at once by passing them as an array to ANY; an empty
            // collection matches nothing and yields no errors. For numbers A and B with only A in
            // stock for the item, the result is one error, for A.
            ISboRecordset inStock = this.connection.Execute(
                """SELECT "SerialNumber" FROM "PMX_SENU" WHERE "ItemCode" = $1 AND "InStock" = $2 AND "SerialNumber" = ANY($3)""",
                itemCode,
                "Y",
                serialNumbers.ToArray());
            for (; !inStock.EoF; inStock.MoveNext())
            {
                // The number in the message comes from the row found, formatted with the invariant
                // culture.
                errors.Add(new FensanixError(string.Format(CultureInfo.InvariantCulture, "Serial number {0} of item {1} is in stock already.", inStock.GetTypedValue<string>("SerialNumber"), itemCode)));
            }

            return errors;
        }

        /// <summary>
        /// Gets the key of each serial number of the item, made in stock on the logistic unit where missing.
        /// </summary>
        public Dictionary<string, int> GetCreateSerialNumberKeyList(
            string itemCode,
            Collection<string> serialNumbers,
            int? itemTransactionalInfoKey,
            bool argument4,
            bool argument5,
            int? logisticUnitIdentKey,
            string pmxWarehouseCode)
        {
            Dictionary<string, int> keys = new Dictionary<string, int>();
            foreach (string serialNumber in serialNumbers)
            {
                // The lookup matches item and number only, so an existing row is reused with its
                // stock flag, logistic unit and warehouse unchanged.
                ISboRecordset serial = this.connection.Execute(
                    """SELECT "InternalKey" FROM "PMX_SENU" WHERE "ItemCode" = $1 AND "SerialNumber" = $2""",
                    itemCode,
                    serialNumber);
                if (serial.EoF)
                {
                    // A missing number is created in stock on the given transactional info,
                    // logistic unit and warehouse, and RETURNING lets its key be read just as from
                    // the lookup.
                    serial = this.connection.Execute(
                        """
                        INSERT INTO "PMX_SENU" ("ItemCode", "SerialNumber", "ItriKey", "LUID", "PmxWhsCode", "InStock")
                        VALUES ($1, $2, $3, $4, $5, $6) RETURNING "InternalKey"
                        """,
                        itemCode,
                        serialNumber,
                        itemTransactionalInfoKey,
                        logisticUnitIdentKey,
                        pmxWarehouseCode,
                        "Y");
                }

                // The indexer overwrites instead of throwing on a repeated number: for S1 given
                // twice, the first pass inserts it, the second finds that row, and the dictionary
                // holds one entry.
                keys[serialNumber] = serial.GetTypedValue<int>("InternalKey");
            }

            return keys;
        }

        /// <summary>
        /// Records for each serial number the document that added it.
        /// </summary>
        public void SerialNumbersAdded(Collection<string> serialNumbers, DocumentRef document)
        {
            // Each number in the list gets its own history row, repeats included, with the
            // document's object type and DocEntry.
            foreach (string serialNumber in serialNumbers)
            {
                this.connection.Execute(
                    """INSERT INTO "PMX_SENH" ("SerialNumber", "ObjType", "DocEntry") VALUES ($1, $2, $3)""",
                    serialNumber,
                    document.ObjectType,
                    document.DocEntry);
            }
        }
    }
}
