using System;

namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    /// A logger that puts a log entry template before every message.
    /// </summary>
    public interface ITemplatedLogger
    {
        /// <summary>
        /// The template that goes before every message.
        /// </summary>
        string LogEntryTemplate { get; set; }

        /// <summary>
        /// Writes a trace entry that the method started.
        /// </summary>
        void MethodStart(String methodName);

        /// <summary>
        /// Writes a trace entry that the method ended.
        /// </summary>
        void MethodEnd(String methodName);

        #region Levels
        /// <summary>
        /// Writes a templated trace entry.
        /// </summary>
        void Trace(string message);

        /// <summary>
        /// Writes a templated trace entry from a format string and its args.
        /// </summary>
        void Trace(string message, params object[] args);

        /// <summary>
        /// Writes a templated debug entry.
        /// </summary>
        void Debug(string message);

        /// <summary>
        /// Writes a templated debug entry from a format string and its args.
        /// </summary>
        void Debug(string message, params object[] args);

        /// <summary>
        /// Writes a templated info entry.
        /// </summary>
        void Info(string message);

        /// <summary>
        /// Writes a templated info entry from a format string and its args.
        /// </summary>
        void Info(string message, params object[] args);

        /// <summary>
        /// Writes a templated warn entry.
        /// </summary>
        void Warn(string message);

        /// <summary>
        /// Writes a templated warn entry from a format string and its args.
        /// </summary>
        void Warn(string message, params object[] args);

        /// <summary>
        /// Writes a templated error entry.
        /// </summary>
        void Error(string message);

        /// <summary>
        /// Writes a templated error entry from a format string and its args.
        /// </summary>
        void Error(string message, params object[] args);

        /// <summary>
        /// Writes an exception as an error entry.
        /// </summary>
        void Error(Exception exception);
        #endregion
    }
}
