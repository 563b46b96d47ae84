namespace Fensanix.Sbo.Logex.Zalrovio.Tests
{
    using System.Collections.ObjectModel;
    using System.Globalization;

    using Fensanix.Foundation.Data.DbClient;
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Foundation.Data.Sbo.Utilities;
    using Fensanix.Foundation.Diagnostics;
    using Xunit;

    /// <summary>
    /// The SQL builders of <see cref="SboCommands"/>, run on the database.
    /// </summary>
    public class SboCommandsTests
    {
        private static readonly ILog s_log = LogProvider.GetLogger(typeof(SboCommandsTests));
        private static readonly DbTool s_dbTool = new DbTool(Db.Connection.DbCultureInfo);

        /// <summary>
        /// Runs the query through the framework, as the library does.
        /// </summary>
        private static ISboRecordset RunQuery(string query)
        {
            return SboRecordsetHelper.RunQuery(s_log, query, Db.Connection);
        }

        /// <summary>
        /// The lined-up locations of a line, of every order when the order is null, in line order.
        /// </summary>
        [Fact]
        public void GetLinedUpLocationsListsTheLineInLineOrder()
        {
            foreach (object[] row in new[]
            {
                new object[] { "L'1", 9301, 1, "LOC-B" },
                new object[] { "L'1", 9301, 0, "LOC-A" },
                new object[] { "L'1", 9302, 2, "LOC-C" },
                new object[] { "L2", 9301, 0, "LOC-X" },
            })
            {
                Db.Run("""INSERT INTO "PMX_LIUP" VALUES ($1, $2, $3, $4)""", row);
            }

            Assert.Equal(new[] { "LOC-A", "LOC-B" }, Db.Column<string>(RunQuery(SboCommands.GetLinedUpLocations("L'1", 9301, CultureInfo.InvariantCulture)), "LinedUpLocationCode"));
            Assert.Equal(new[] { "LOC-A", "LOC-B", "LOC-C" }, Db.Column<string>(RunQuery(SboCommands.GetLinedUpLocations("L'1", null, CultureInfo.InvariantCulture)), "LinedUpLocationCode"));
        }

        /// <summary>
        /// The quantities received for an order and item: those of a run, or without one those of the order's
        /// run, a null counting as 0.
        /// </summary>
        [Fact]
        public void GetQueryGetProducedQuantityForDisassemblyMatchesTheRun()
        {
            Db.Run("""INSERT INTO "OWOR" ("DocEntry", "ItemCode", "Type") VALUES ($1, $2, $3)""", 9401, "Z-P", "D");
            foreach (object[] line in new[]
            {
                new object[] { null, "O'RING", 202, 4 },
                new object[] { 3, "O'RING", 202, 6 },
                new object[] { null, "O'RING", 59, 100 },
                new object[] { null, "SCREW", 202, 50 },
            })
            {
                int docEntry = Db.Run("""INSERT INTO "OIGN" ("U_PMX_PRDR") VALUES ($1) RETURNING "DocEntry" """, line[0]).GetTypedValue<int>("DocEntry");
                Db.Run("""INSERT INTO "IGN1" ("DocEntry", "LineNum", "ItemCode", "BaseType", "BaseEntry", "Quantity") VALUES ($1, $2, $3, $4, $5, $6)""", docEntry, 0, line[1], line[2], 9401, line[3]);
            }

            Assert.Equal(new[] { 6.0 }, Db.Column<double>(RunQuery(SboCommands.GetQueryGetProducedQuantityForDisassembly(9401, 3, "O'RING", s_dbTool)), "Quantity"));
            Assert.Equal(new[] { 4.0 }, Db.Column<double>(RunQuery(SboCommands.GetQueryGetProducedQuantityForDisassembly(9401, null, "O'RING", s_dbTool)), "Quantity"));
        }

        /// <summary>
        /// The lines that block the start: a "W" line until it has enough, a "Q" line per batch, never an "N" line.
        /// </summary>
        [Fact]
        public void GetProductionOrderStartConditionsListsTheBlockingLines()
        {
            Db.Run("""INSERT INTO "OWOR" ("DocEntry", "ItemCode", "Type", "PlannedQty", "U_PMX_NRPB") VALUES ($1, $2, $3, $4, $5)""", 9501, "Z-P", "S", 1000, 2);
            foreach (object[] row in new[]
            {
                new object[] { 9501, 0, "W-ITEM", 100, 50, "W", 10 },
                new object[] { 9501, 1, "Q-ITEM", 200, 0, "Q", 5 },
                new object[] { 9501, 2, "N-ITEM", 100, 0, "N", 0 },
            })
            {
                Db.Run("""INSERT INTO "WOR1" ("DocEntry", "LineNum", "ItemCode", "PlannedQty", "IssuedQty", "U_PMX_OWORSTARTCOND", "U_PMX_QTYTOLPCT") VALUES ($1, $2, $3, $4, $5, $6, $7)""", row);
            }

            Db.Run("""INSERT INTO "PMX_POBA" VALUES ($1, $2, $3), ($1, $4, $5)""", 9501, 1, 250, 2, 750);
            AddLinkedStock(1, "Q-ITEM", 10, 95001);

            Assert.Equal(new[] { "Q-ITEM|Q|142.5|", "Q-ITEM|Q|47.5|10", "W-ITEM|W||" }, StartConditions());
            AddLinkedStock(null, "W-ITEM", 40, 95002);
            Assert.Equal(new[] { "Q-ITEM|Q|142.5|", "Q-ITEM|Q|47.5|10" }, StartConditions());
        }

        /// <summary>
        /// Links stock of the item on a new logistic unit to order 9501 and its batch.
        /// </summary>
        private static void AddLinkedStock(int? batch, string itemCode, int quantity, int luid)
        {
            Db.Run("""INSERT INTO "PMX_POPC" VALUES ($1, $2, $3, $4)""", 9501, batch, itemCode, luid);
            Db.Run("""INSERT INTO "PMX_INVT" VALUES ($1, $2, $3, $4)""", itemCode, quantity, "STOCK", luid);
        }

        /// <summary>
        /// Gets the start conditions of order 9501, a row each: item, condition, lowerTolQty and quantity.
        /// </summary>
        private static Collection<string> StartConditions()
        {
            Collection<string> rows = new Collection<string>();
            using (ISboRecordset records = RunQuery(SboCommands.GetProductionOrderStartConditions(9501, s_dbTool)))
            {
                for (; !records.EoF; records.MoveNext())
                {
                    rows.Add(string.Join("|", records.GetTypedValue<string>("ItemCode"), records.GetTypedValue<string>("U_PMX_OWORSTARTCOND"), records.GetTypedValue<double?>("lowerTolQty"), records.GetTypedValue<double?>("Quantity")));
                }
            }

            return Db.Sorted(rows);
        }
    }
}
