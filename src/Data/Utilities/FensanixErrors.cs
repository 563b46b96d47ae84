namespace Fensanix.Sbo.Logex.Data.Utilities
{
    using System.Globalization;

    using Fensanix.Foundation;
    using Fensanix.Foundation.Diagnostics;

    /// <summary>
    /// The add-on's errors.
    /// </summary>
    public static class FensanixErrors
    {
        /// <summary>
        /// Gets the error for a production order that is not a disassembly order, and logs it.
        /// </summary>
        public static FensanixError ProductionOrderIsNotDissasembly(ILog log, int docEntry)
        {
            FensanixError error = new FensanixError(string.Format(CultureInfo.InvariantCulture, "Production order {0} is not a disassembly order.", docEntry));
            log.Error(error.Message);
            return error;
        }
    }
}
