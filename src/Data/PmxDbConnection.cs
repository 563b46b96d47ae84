namespace Fensanix.Sbo.Logex.Data
{
    using System.Transactions;

    /// <summary>
    /// The add-on's database settings.
    /// </summary>
    public static class PmxDbConnection
    {
        /// <summary>
        /// Gets a new transaction scope (required, read committed) that the connections opened in it enlist in.
        /// </summary>
        public static TransactionScope GetNewTransactionScope()
        {
            return new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted });
        }
    }
}
