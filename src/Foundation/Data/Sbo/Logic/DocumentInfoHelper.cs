/*
 * Turns a DocumentLineInfo into a new line of a document. It copies the info's fields onto a fresh
 * TLine, appends the line to the document's lines, and records the line's serial numbers and
 * reasons in two maps keyed by the new line's number. The maps are passed by ref and created on
 * first use, so a caller adding several lines can start them as null and pass the same variables
 * each time.
 */
namespace Fensanix.Foundation.Data.Sbo.Logic
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Fensanix.Foundation.Data.Sbo.BusinessObjects;
    using Fensanix.Foundation.Data.Sbo.DataObjects;
    using Fensanix.Foundation.Data.Sbo.Providers.Generics;

    /// <summary>
    /// Adds document line info to documents.
    /// </summary>
    public static class DocumentInfoHelper
    {
        /// <summary>
        /// Adds a line with the info's fields to the document, numbered after its lines, and collects the
        /// info's serial keys and the line's reasons under its line number.
        /// </summary>
        public static TLine AddDocumentLineInfoToBO<TBO, TLine>(
            DocumentLineInfo info,
            TBO bo,
            SboGenericProvider<TBO> provider,
            Dictionary<string, Collection<ReasonInfo>> lineReasons,
            ref Dictionary<int, Dictionary<string, int>> serialNumbersOnLine,
            ref Dictionary<int, Dictionary<string, Collection<ReasonInfo>>> reasons)
            where TBO : SboDocument<TLine>, new()
            where TLine : SboDocumentLine, new()
        {
            TLine line = new TLine();
            // The number is the line count before the add, so lines added one after another get 0,
            // 1, 2 and so on; with two lines present, the new one gets 2.
            line.LineNum = bo.Lines.Count;
            line.BaseType = info.BaseType;
            line.BaseEntry = info.BaseEntry;
            line.BaseLine = info.BaseLine;
            line.ItemCode = info.ItemCode;
            line.ItemDescription = info.ItemDescription;
            line.Quantity = info.Quantity;
            line.QuantityPerUom = info.QuantityPerUom;
            line.Uom2 = info.Uom2;
            line.QuantityUom2 = info.QuantityUom2;
            line.WarehouseCode = info.WarehouseCode;
            line.StorageLocationCode = info.StorageLocationCode;
            line.LogisticUnitIdentKey = info.LogisticUnitIdentKey;
            line.QualityStatusCode = info.QualityStatusCode;
            line.BatchNumber1 = info.BatchNumber1;
            line.BatchNumber2 = info.BatchNumber2;
            line.BestBeforeDate = info.BestBeforeDate;
            // The line gets the same dictionary instance as the info, not a copy.
            line.ListOfSerialNumbers = info.ListOfSerialNumbers;
            bo.Lines.Add(line);

            // A null or empty serial list leaves the map untouched, so it may stay null.
            if (info.ListOfSerialNumbers != null && info.ListOfSerialNumbers.Count > 0)
            {
                serialNumbersOnLine = serialNumbersOnLine ?? new Dictionary<int, Dictionary<string, int>>();
                // A second line with the same number replaces the earlier entry.
                serialNumbersOnLine[line.LineNum] = info.ListOfSerialNumbers;
            }

            // Reasons are recorded even when the collection is empty; only null skips them.
            if (lineReasons != null)
            {
                reasons = reasons ?? new Dictionary<int, Dictionary<string, Collection<ReasonInfo>>>();
                reasons[line.LineNum] = lineReasons;
            }

            return line;
        }
    }
}
