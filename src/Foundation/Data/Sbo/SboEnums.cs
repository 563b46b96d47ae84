namespace Fensanix.Foundation.Data.Sbo
{
    /// <summary>
    /// The type of a production order, as OWOR."Type" holds it.
    /// </summary>
    public enum SboProductionOrderType
    {
        eodt_Standard = 'S',
        eodt_Special = 'P',
        eodt_Disassembly = 'D',
    }

    /// <summary>
    /// The type of the document that a document line is based on, as IGN1."BaseType" holds it.
    /// </summary>
    public enum SboLinkDocumentType
    {
        eldt_ProductionOrder = 202,
    }
}
