/*
 * Saves a PmxProductionReceipt as one OIGN header row and, for each line, an IGN1 row and a
 * PMX_INVT stock row, all through the Connection set in the constructor. The header goes first
 * because its generated DocEntry keys every line row. The method opens no transaction of its own.
 */
namespace Fensanix.Sbo.Logex.Data.Providers
{
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Foundation.Data.Sbo.Providers.Generics;
    using Fensanix.Sbo.Logex.Data.BusinessObjects;

    /// <summary>
    /// Adds receipts from production (OIGN, IGN1) and their stock.
    /// </summary>
    public class PmxProductionReceiptProvider : SboGenericProvider<PmxProductionReceipt>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PmxProductionReceiptProvider"/> class.
        /// </summary>
        public PmxProductionReceiptProvider(SboConnection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Writes the receipt and its lines, puts each line's quantity into stock at its location on its
        /// logistic unit, and returns the receipt's new DocEntry.
        /// </summary>
        public int AddBO(PmxProductionReceipt receipt)
        {
            // The generated key is stored on the receipt itself, so the caller's object carries it
            // after the call as well as the return value.
            receipt.DocEntry = this.Connection.Execute(
                """INSERT INTO "OIGN" ("U_PMX_PRDR") VALUES ($1) RETURNING "DocEntry" """,
                receipt.ProductionRun).GetTypedValue<int>("DocEntry");
            // A receipt with no lines still gets its header row but adds no stock.
            foreach (PmxProductionReceiptLine line in receipt.Lines)
            {
                // The twenty values follow the column list in order; BaseType is written as its
                // integer value.
                this.Connection.Execute(
                    """
                    INSERT INTO "IGN1" ("DocEntry", "LineNum", "ItemCode", "Dscription", "Quantity", "NumPerMsr", "WhsCode",
                        "BaseType", "BaseEntry", "BaseLine", "U_PMX_LOCO", "U_PMX_LUID", "U_PMX_QYSC", "U_PMX_BATC", "U_PMX_BAT2",
                        "U_PMX_BBDT", "U_PMX_UOM2", "U_PMX_QUA2", "U_PMX_PRDR", "U_PMX_PRDB")
                    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20)
                    """,
                    receipt.DocEntry,
                    line.LineNum,
                    line.ItemCode,
                    line.ItemDescription,
                    line.Quantity,
                    line.QuantityPerUom,
                    line.WarehouseCode,
                    (int)line.BaseType,
                    line.BaseEntry,
                    line.BaseLine,
                    line.StorageLocationCode,
                    line.LogisticUnitIdentKey,
                    line.QualityStatusCode,
                    line.BatchNumber1,
                    line.BatchNumber2,
                    line.BestBeforeDate,
                    line.Uom2,
                    line.QuantityUom2,
                    line.ProductionRun,
                    line.ProductionBatch);
                // Each line adds a separate stock row with its own quantity, location and logistic
                // unit, so two lines with the same item and location, at quantities 1 and 2, give
                // two rows of 1 and 2 rather than one of 3.
                this.Connection.Execute(
                    """INSERT INTO "PMX_INVT" ("ItemCode", "Quantity", "StorLocCode", "LogUnitIdentKey") VALUES ($1, $2, $3, $4)""",
                    line.ItemCode,
                    line.Quantity,
                    line.StorageLocationCode,
                    line.LogisticUnitIdentKey);
            }

            return receipt.DocEntry;
        }
    }
}
