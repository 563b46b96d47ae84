namespace Fensanix.Foundation.Diagnostics
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// A log that a class writes its messages to.
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// Writes a debug message.
        /// </summary>
        void Debug(string message);

        /// <summary>
        /// Writes an error message.
        /// </summary>
        void Error(string message);
    }

    /// <summary>
    /// Hands out the logs, which write to <see cref="Trace"/>.
    /// </summary>
    public static class LogProvider
    {
        /// <summary>
        /// Gets the log of the given type.
        /// </summary>
        public static ILog GetLogger(Type type)
        {
            return new TraceLog(type.FullName);
        }

        /// <summary>
        /// A log that writes to <see cref="Trace"/>, under the name of its type.
        /// </summary>
        private sealed class TraceLog : ILog
        {
            private readonly string name;

            /// <summary>
            /// Initializes a new instance of the <see cref="TraceLog"/> class.
            /// </summary>
            public TraceLog(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// Writes a debug message.
            /// </summary>
            public void Debug(string message)
            {
                Trace.WriteLine(message, this.name);
            }

            /// <summary>
            /// Writes an error message.
            /// </summary>
            public void Error(string message)
            {
                Trace.TraceError("{0}: {1}", this.name, message);
            }
        }
    }
}
