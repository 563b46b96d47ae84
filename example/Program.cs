/*
 * Runs a demo against one database: it seeds data from demo.sql, builds two pallet units of output
 * for production order 1 and passes them to the Zalrovio production order provider for receipt at
 * OUT-01, then reads back the produced wheel quantity and the lined-up locations of LINE-1. Every
 * step uses the same SboConnection, and the seed script runs first so the later calls find order
 * 1.
 */
namespace Fensanix.Sbo.Logex.Zalrovio.Example
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;

    using Fensanix.Foundation.Data.DbClient;
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Foundation.Data.Sbo.Utilities;
    using Fensanix.Foundation.Diagnostics;
    using Fensanix.Sbo.Logex.Data.DataObjects;
    using Fensanix.Sbo.Logex.Zalrovio.Providers;

    /// <summary>
    /// The host's part: loads a demo disassembly order, receives two units of its output and prints what was booked.
    /// </summary>
    public static class Program
    {
        private static readonly ILog s_log = LogProvider.GetLogger(typeof(Program));

        /// <summary>
        /// Runs the example on the database that ZALROVIO_DB names.
        /// </summary>
        public static void Main()
        {
            // Without ZALROVIO_DB set, the connection falls back to a local socket database named
            // zalrovio.
            SboConnection connection = new SboConnection(
                Environment.GetEnvironmentVariable("ZALROVIO_DB") ?? "Host=/var/run/postgresql;Username=root;Database=zalrovio");
            // Only the script's side effects matter here, so the returned recordset is disposed at
            // once.
            SboRecordsetHelper.RunQuery(s_log, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "demo.sql")), connection).Dispose();

            Collection<ProductionReceiptLogisticUnitInfo> units = new Collection<ProductionReceiptLogisticUnitInfo>();
            for (int unit = 0; unit < 2; unit++)
            {
                ProductionReceiptLogisticUnitInfo unitInfo = new ProductionReceiptLogisticUnitInfo { SetLUID = true, LogisticCarrierCode = "PALLET" };
                unitInfo.ItemsOnLogisticUnit.Add(new ProductionReceiptItemInfo { ProductionOrderLineNum = 0, Quantity = 1, BatchInfo = new BatchInfo { BatchNumber = "F-2026" } });
                unitInfo.ItemsOnLogisticUnit.Add(new ProductionReceiptItemInfo { ProductionOrderLineNum = 1, Quantity = 2, BatchInfo = new BatchInfo() });
                unitInfo.ItemsOnLogisticUnit.Add(new ProductionReceiptItemInfo { ProductionOrderLineNum = 2, Quantity = 1, BatchInfo = new BatchInfo() });
                units.Add(unitInfo);
            }

            Collection<int> luids = new PmxZalrovioProductionOrderProvider(connection).ReceiveDisassemblyZalrovio(1, units, "OUT-01", null, null);
            Console.WriteLine("Logistic units booked to OUT-01: " + string.Join(", ", luids));

            string producedQuery = SboCommands.GetQueryGetProducedQuantityForDisassembly(1, null, "WHEEL", new DbTool(connection.DbCultureInfo));
            using (ISboRecordset records = SboRecordsetHelper.RunQuery(s_log, producedQuery, connection))
            {
                // Each row of the result is printed; an empty result prints nothing.
                for (; !records.EoF; records.MoveNext())
                {
                    Console.WriteLine("Wheels received: " + records.GetTypedValue<double>("Quantity"));
                }
            }

            using (ISboRecordset records = SboRecordsetHelper.RunQuery(s_log, SboCommands.GetLinedUpLocations("LINE-1", 1, connection.DbCultureInfo), connection))
            {
                for (; !records.EoF; records.MoveNext())
                {
                    Console.WriteLine("Order line {0} is lined up at {1}", records.GetTypedValue<int>("ProductionOrderLineNum"), records.GetTypedValue<string>("LinedUpLocationCode"));
                }
            }
        }
    }
}
