/*
 * Maps a production order between the OWOR and WOR1 tables and a PmxProductionOrder: GetBO reads
 * the header row, then the component rows sorted by LineNum, and UpdateBO writes the three batch
 * fields of the header back. Both use the inherited Connection, which has to be set before either
 * is called.
 */
namespace Fensanix.Sbo.Logex.Data.Providers
{
    using System;

    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Foundation.Data.Sbo.Providers.Generics;
    using Fensanix.Sbo.Logex.Data.BusinessObjects;

    /// <summary>
    /// Reads and updates production orders (OWOR, WOR1).
    /// </summary>
    public class PmxProductionOrderProvider : SboGenericProvider<PmxProductionOrder>
    {
        /// <summary>
        /// Gets the production order with its lines in LineNum order; null when there is none.
        /// </summary>
        public PmxProductionOrder GetBO(int docEntry)
        {
            ISboRecordset order = this.Connection.Execute(
                """SELECT "ItemCode", "Type", "U_PMX_PLCD", "U_PMX_PRUN", "U_PMX_BATC", "U_PMX_BAT2", "U_PMX_BBDT" FROM "OWOR" WHERE "DocEntry" = $1""",
                docEntry);
            // With no header row the lines are never queried, so a missing order costs a single
            // query.
            if (order.EoF)
            {
                return null;
            }

            // The Type column is read as a char and cast to SboProductionOrderType; the run and
            // best-before date are read as nullable so NULL columns become null.
            PmxProductionOrder bo = new PmxProductionOrder
            {
                DocEntry = docEntry,
                ItemCode = order.GetTypedValue<string>("ItemCode"),
                Type = (SboProductionOrderType)order.GetTypedValue<char>("Type"),
                ProductionLineCode = order.GetTypedValue<string>("U_PMX_PLCD"),
                ProductionRun = order.GetTypedValue<int?>("U_PMX_PRUN"),
                BatchNumber = order.GetTypedValue<string>("U_PMX_BATC"),
                BatchNumber2 = order.GetTypedValue<string>("U_PMX_BAT2"),
                BestBeforeDate = order.GetTypedValue<DateTime?>("U_PMX_BBDT"),
            };
            ISboRecordset lines = this.Connection.Execute(
                """SELECT "LineNum", "ItemCode", "U_PMX_HTBLU" FROM "WOR1" WHERE "DocEntry" = $1 ORDER BY "LineNum" """,
                docEntry);
            for (; !lines.EoF; lines.MoveNext())
            {
                // HasToBeLinedUp is true only for exactly "Y"; NULL or any other value gives
                // false.
                bo.Lines.Add(new PmxProductionOrderLine
                {
                    LineNum = lines.GetTypedValue<int>("LineNum"),
                    ItemCode = lines.GetTypedValue<string>("ItemCode"),
                    HasToBeLinedUp = lines.GetTypedValue<string>("U_PMX_HTBLU") == "Y",
                });
            }

            return bo;
        }

        /// <summary>
        /// Writes the order's batch number, batch number 2 and best-before date back to OWOR.
        /// </summary>
        public void UpdateBO(PmxProductionOrder order, bool argument2, bool argument3)
        {
            // All three columns are written as they stand on the object, so a null there clears
            // the column; an unknown DocEntry updates no row.
            this.Connection.Execute(
                """UPDATE "OWOR" SET "U_PMX_BATC" = $1, "U_PMX_BAT2" = $2, "U_PMX_BBDT" = $3 WHERE "DocEntry" = $4""",
                order.BatchNumber,
                order.BatchNumber2,
                order.BestBeforeDate,
                order.DocEntry);
        }
    }
}
