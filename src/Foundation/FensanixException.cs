namespace Fensanix.Foundation
{
    using System;

    /// <summary>
    /// An error found by the framework or the add-on, told by its message.
    /// </summary>
    public class FensanixError
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FensanixError"/> class.
        /// </summary>
        public FensanixError(string message)
        {
            this.Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// The exception thrown for a <see cref="FensanixError"/>; its message is the error's.
    /// </summary>
    public class FensanixException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FensanixException"/> class.
        /// </summary>
        public FensanixException(FensanixError error)
            : base(error.Message)
        {
        }
    }
}
