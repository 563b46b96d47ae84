namespace Fensanix.Foundation.Data.Sbo.Providers.Generics
{
    using Fensanix.Foundation.Data.Sbo.BusinessObjects;

    /// <summary>
    /// A provider of one kind of business object, on a connection.
    /// </summary>
    public class SboGenericProvider<TBO>
        where TBO : SboBusinessObject, new()
    {
        public SboConnection Connection { get; set; }

        public SboConnection SboConnection
        {
            get { return this.Connection; }
        }

        /// <summary>
        /// Gets a new, empty business object.
        /// </summary>
        public TBO GetNewBO()
        {
            return new TBO();
        }
    }
}
