namespace Fensanix.Sbo.Logex.Data.Providers
{
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Foundation.Data.Sbo.Providers.Generics;
    using Fensanix.Sbo.Logex.Data.BusinessObjects;

    /// <summary>
    /// Adds the links of serial numbers to document lines (PMX_SELD).
    /// </summary>
    public class PmxSerialNumberLinkToDocumentProvider : SboGenericProvider<PmxSerialNumberLinkToDocument>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PmxSerialNumberLinkToDocumentProvider"/> class.
        /// </summary>
        public PmxSerialNumberLinkToDocumentProvider(SboConnection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Writes the link.
        /// </summary>
        public void AddBO(PmxSerialNumberLinkToDocument link)
        {
            this.Connection.Execute(
                """INSERT INTO "PMX_SELD" ("SerialKey", "BaseType", "BaseEntry", "BaseLine") VALUES ($1, $2, $3, $4)""",
                link.SerialKey,
                link.BaseType,
                link.BaseEntry,
                link.BaseLine);
        }
    }
}
