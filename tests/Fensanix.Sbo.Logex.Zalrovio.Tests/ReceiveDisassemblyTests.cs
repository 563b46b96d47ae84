/*
 * Checks the disassembly receipt on the test database. Each test inserts an order and its
 * settings, calls ReceiveDisassemblyZalrovio with logistic units of items, then reads the tables
 * back as pipe-joined rows to compare with expected text. The first test traces one receipt of
 * three units into lines, stock, batches and serials, then tries a repeated serial. The second
 * test checks that a non-disassembly order throws, that an unknown order returns no keys, and that
 * neither call adds rows.
 */
namespace Fensanix.Sbo.Logex.Zalrovio.Tests
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Fensanix.Foundation;
    using Fensanix.Sbo.Logex.Data.DataObjects;
    using Fensanix.Sbo.Logex.Zalrovio.Providers;
    using Xunit;

    /// <summary>
    /// Receiving the output of a disassembly production order.
    /// </summary>
    public class ReceiveDisassemblyTests
    {
        /// <summary>
        /// Three units on order lines 0, 1 and 2: items with and without batch, a lined-up line, serials (not twice), carriers and a unit without LUID.
        /// </summary>
        [Fact]
        public void ReceivesEachItemOnItsOwnOrderLine()
        {
            object[][] items =
            {
                new object[] { "Z-A", "Part A", "Y", "N", "Y", "BOX", "N", "OK" },
                new object[] { "Z-B", "Part B", "N", "N", "N", null, "Y", "OK" },
                new object[] { "Z-C", "Part C", "N", "N", "N", null, "N", "QC" },
            };
            // Type D is eodt_Disassembly; the run 7 reappears as U_PMX_PRDR on the receipt lines
            // and header, and PL1 matches the lined-up row added below.
            Db.Run("""INSERT INTO "OWOR" ("DocEntry", "ItemCode", "Type", "U_PMX_PRUN", "U_PMX_PLCD") VALUES ($1, $2, $3, $4, $5)""", 9101, "Z-P", "D", 7, "PL1");
            for (int line = 0; line < items.Length; line++)
            {
                Db.Run("""INSERT INTO "OITM" VALUES ($1, $2, $3, $4, $5, $6, $7, $8)""", items[line]);
                Db.Run("""INSERT INTO "WOR1" ("DocEntry", "LineNum", "ItemCode", "U_PMX_HTBLU") VALUES ($1, $2, $3, $4)""", 9101, line, items[line][0], line == 2 ? "Y" : "N");
            }

            // Location OUT1 is expected to give warehouse 01 on the receipt lines and WH1 on the
            // serials.
            Db.Run("""INSERT INTO "PMX_OSE" VALUES ($1, $2, $3)""", "OUT1", "WH1", "01");
            Db.Run("""INSERT INTO "PMX_LIUP" VALUES ($1, $2, $3, $4)""", "PL1", 9101, 2, "LU1");

            // The same batch goes to both Z-A items, yet only one batch record is expected, and
            // the order is expected to keep B1.
            BatchInfo batch = new BatchInfo { BatchNumber = "B1", BatchNumber2 = "B2", BestBeforeDate = new DateTime(2027, 1, 31), SaveBatchNumberOnProductionOrder = true };
            Collection<PackagingTypeInfo> boxes = new Collection<PackagingTypeInfo> { new PackagingTypeInfo { PackagingTypeCode = "BOX", Quantity = 10 } };
            ProductionReceiptLogisticUnitInfo first = new ProductionReceiptLogisticUnitInfo { SetLUID = true, LUID = 999999, LogisticCarrierCode = "PALLET" };
            first.ItemsOnLogisticUnit.Add(new ProductionReceiptItemInfo
            {
                ProductionOrderLineNum = 0,
                Quantity = 5,
                BatchInfo = batch,
                ListOfPackagingTypes = boxes,
                ListOfBatchAttributes = new Collection<BatchAttributeInfo> { new BatchAttributeInfo { BatchAttributeCode = "COLOR", Value = "red" } },
            });
            first.ItemsOnLogisticUnit.Add(new ProductionReceiptItemInfo { ProductionOrderLineNum = 2, Quantity = 3, BatchInfo = new BatchInfo() });
            ProductionReceiptLogisticUnitInfo second = new ProductionReceiptLogisticUnitInfo { SetLUID = true, LogisticCarrierCode = "PALLET" };
            second.ItemsOnLogisticUnit.Add(new ProductionReceiptItemInfo { ProductionOrderLineNum = 1, Quantity = 2, BatchInfo = new BatchInfo(), ListOfSerialNumbers = new Collection<string> { "SN1", "SN2" } });
            second.ItemsOnLogisticUnit.Add(new ProductionReceiptItemInfo { ProductionOrderLineNum = 0, Quantity = 1, BatchInfo = batch, ListOfPackagingTypes = boxes });
            // With SetLUID false, the LUID 5 appears in no expected row: this unit's line and
            // stock have an empty LUID, and the unit adds no key to the result.
            ProductionReceiptLogisticUnitInfo loose = new ProductionReceiptLogisticUnitInfo { SetLUID = false, LUID = 5 };
            loose.ItemsOnLogisticUnit.Add(new ProductionReceiptItemInfo { ProductionOrderLineNum = 1, Quantity = 4, BatchInfo = new BatchInfo() });

            Collection<int> luids = new PmxZalrovioProductionOrderProvider(Db.Connection).ReceiveDisassemblyZalrovio(
                9101, new Collection<ProductionReceiptLogisticUnitInfo> { first, second, loose }, "OUT1", null, null);

            // Two keys, one for each unit with SetLUID true; comparing them with the ORDER BY 1
            // query also requires them in ascending order.
            Assert.Equal(2, luids.Count);
            Assert.Equal(luids, Db.Column<int>(Db.Run("""SELECT "InternalKey" FROM "PMX_LUID" WHERE "InternalKey" = ANY($1) ORDER BY 1""", luids.ToArray()), "InternalKey"));
            // Single() fails unless all lines based on order 9101 share one DocEntry, so the three
            // units must land in one receipt.
            int docEntry = Db.Column<int>(Db.Run("""SELECT DISTINCT "DocEntry" FROM "IGN1" WHERE "BaseEntry" = $1""", 9101), "DocEntry").Single();
            // Lines are numbered in item order across units: first's two items, then second's,
            // then loose's. BaseLine is the item's ProductionOrderLineNum, and BaseType 202 is
            // eldt_ProductionOrder. The ordinal sort matches line order because every LineNum is
            // one digit, and format prints nulls as empty fields.
            Assert.Equal(
                new[]
                {
                    $"0|Z-A|202|0|Part A|5|01|OUT1|{luids[0]}|OK|B1||2027-01-31|BOX|7|1|7",
                    "1|Z-C|202|2|Part C|3|01|LU1||QC|||||7|1|7",
                    $"2|Z-B|202|1|Part B|2|01|OUT1|{luids[1]}|OK|||||7|1|7",
                    $"3|Z-A|202|0|Part A|1|01|OUT1|{luids[1]}|OK|B1||2027-01-31|BOX|7|1|7",
                    "4|Z-B|202|1|Part B|4|01|OUT1||OK|||||7|1|7",
                },
                Db.Rows(
                    """
                    SELECT format('%s|%s|%s|%s|%s|%s|%s|%s|%s|%s|%s|%s|%s|%s|%s|%s|%s', "LineNum", "ItemCode", "BaseType", "BaseLine", "Dscription",
                        "Quantity"::float8, "WhsCode", "U_PMX_LOCO", "U_PMX_LUID", "U_PMX_QYSC", "U_PMX_BATC", "U_PMX_BAT2", "U_PMX_BBDT",
                        "U_PMX_UOM2", "IGN1"."U_PMX_PRDR", "U_PMX_PRDB", "OIGN"."U_PMX_PRDR") AS "Row"
                    FROM "IGN1" JOIN "OIGN" USING ("DocEntry") WHERE "DocEntry" = $1
                    """,
                    docEntry));
            // One PALLET row is expected for each keyed unit and one stock row for each item line,
            // so Z-A's 5 and 1 stay apart under different LUIDs. The (object) cast passes the
            // array as the single $1 parameter; without it, the array would become the params list
            // itself.
            Assert.Equal(
                new[] { $"PALLET|1|OUT1|{luids[0]}", $"PALLET|1|OUT1|{luids[1]}", $"Z-A|1|OUT1|{luids[1]}", $"Z-A|5|OUT1|{luids[0]}", $"Z-B|2|OUT1|{luids[1]}", "Z-B|4|OUT1|", "Z-C|3|LU1|" },
                Db.Rows("""SELECT format('%s|%s|%s|%s', "ItemCode", "Quantity"::float8, "StorLocCode", "LogUnitIdentKey") AS "Row" FROM "PMX_INVT" WHERE "StorLocCode" = ANY($1)""", (object)new[] { "OUT1", "LU1" }));
            // Exactly one batch row is expected, joined to its packaging type of 10 and its COLOR
            // attribute, though the batch is received twice.
            Assert.Equal(
                new[] { "Z-A|B1||2027-01-31|BOX|10|COLOR|red" },
                Db.Rows(
                    """
                    SELECT format('%s|%s|%s|%s|%s|%s|%s|%s', "ItemCode", "BatchNumber", "InternalBatchNumber", "BestBeforeDate", "PackagingTypeCode",
                        "Quantity"::float8, "BatchAttributeCode", "Value") AS "Row"
                    FROM "PMX_ITRI" JOIN "PMX_IPTY" ON "ItriKey" = "InternalKey" JOIN "PMX_ITBA" USING ("ItriKey")
                    """));
            Assert.Equal(
                new[] { $"SN1|{luids[1]}|WH1|Y|59|{docEntry}|2|202", $"SN2|{luids[1]}|WH1|Y|59|{docEntry}|2|202" },
                Db.Rows(
                    """
                    SELECT format('%s|%s|%s|%s|%s|%s|%s|%s', "SerialNumber", "LUID", "PmxWhsCode", "InStock", "BaseType", "BaseEntry", "BaseLine", "ObjType") AS "Row"
                    FROM "PMX_SENU" JOIN "PMX_SELD" ON "SerialKey" = "InternalKey" JOIN "PMX_SENH" USING ("SerialNumber")
                    WHERE "ItemCode" = $1 AND "PMX_SENH"."DocEntry" = $2
                    """,
                    "Z-P",
                    docEntry));
            // Dropping second's Z-A leaves only the Z-B item whose SN1 and SN2 were already
            // received, so receiving them again must throw.
            second.ItemsOnLogisticUnit.RemoveAt(1);
            Assert.Throws<FensanixException>(() => new PmxZalrovioProductionOrderProvider(Db.Connection).ReceiveDisassemblyZalrovio(
                9101, new Collection<ProductionReceiptLogisticUnitInfo> { second }, "OUT1", null, null));
            // The order is expected to hold B1, with an empty second batch number and an empty
            // best-before date.
            Assert.Equal(new[] { "B1||" }, Db.Rows("""SELECT format('%s|%s|%s', "U_PMX_BATC", "U_PMX_BAT2", "U_PMX_BBDT") AS "Row" FROM "OWOR" WHERE "DocEntry" = $1""", 9101));
        }

        /// <summary>
        /// An order that is no disassembly throws and keeps nothing; an unknown order receives nothing.
        /// </summary>
        [Fact]
        public void RefusesAnOrderThatIsNoDisassemblyAndKeepsNothing()
        {
            Db.Run("""INSERT INTO "OWOR" ("DocEntry", "ItemCode", "Type") VALUES ($1, $2, $3)""", 9102, "Z-P", "S");
            ProductionReceiptLogisticUnitInfo unit = new ProductionReceiptLogisticUnitInfo { SetLUID = true };
            unit.ItemsOnLogisticUnit.Add(new ProductionReceiptItemInfo { Quantity = 1, BatchInfo = new BatchInfo() });
            Collection<ProductionReceiptLogisticUnitInfo> units = new Collection<ProductionReceiptLogisticUnitInfo> { unit };
            PmxZalrovioProductionOrderProvider provider = new PmxZalrovioProductionOrderProvider(Db.Connection);
            // Counts of LUIDs and receipts in one row, read before and after both calls.
            string counts = """SELECT format('%s|%s', (SELECT count(*) FROM "PMX_LUID"), (SELECT count(*) FROM "OIGN")) AS "Row" """;
            Collection<string> before = Db.Rows(counts);

            // Order 9102 has type S, a standard order, so the receive must throw.
            Assert.Throws<FensanixException>(() => provider.ReceiveDisassemblyZalrovio(9102, units, "OUT1", null, null));
            // An order number with no OWOR row gives an empty key list rather than an error.
            Assert.Empty(provider.ReceiveDisassemblyZalrovio(9199, units, "OUT1", null, null));
            // Equal counts show that neither call left a LUID or a receipt behind.
            Assert.Equal(before, Db.Rows(counts));
        }
    }
}
