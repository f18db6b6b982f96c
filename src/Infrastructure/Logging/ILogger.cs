using System;
using System.Collections.Generic;

namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    /// A logger that writes entries at each level, with an optional exception and optional
    /// log entry metadata appended to the message as "Key:Value" pairs.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Gets the name of the log.
        /// </summary>
        string LogName { get; }

        #region Trace
        /// <summary>
        /// Writes a new trace entry.
        /// </summary>
        void Trace(string message, params object[] args);

        /// <summary>
        /// Writes a new trace entry including exception information.
        /// </summary>
        void Trace(Exception ex, string message, params object[] args);

        /// <summary>
        /// Writes a new trace entry with the metadata appended.
        /// </summary>
        void Trace(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);

        /// <summary>
        /// Writes a new trace entry with the metadata appended, including exception information.
        /// </summary>
        void Trace(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);
        #endregion

        #region Debug
        /// <summary>
        /// Writes a new debug entry.
        /// </summary>
        void Debug(string message, params object[] args);

        /// <summary>
        /// Writes a new debug entry including exception information.
        /// </summary>
        void Debug(Exception ex, string message, params object[] args);

        /// <summary>
        /// Writes a new debug entry with the metadata appended.
        /// </summary>
        void Debug(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);

        /// <summary>
        /// Writes a new debug entry with the metadata appended, including exception information.
        /// </summary>
        void Debug(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);
        #endregion

        #region Info
        /// <summary>
        /// Writes a new info entry.
        /// </summary>
        void Info(string message, params object[] args);

        /// <summary>
        /// Writes a new info entry including exception information.
        /// </summary>
        void Info(Exception ex, string message, params object[] args);

        /// <summary>
        /// Writes a new info entry with the metadata appended.
        /// </summary>
        void Info(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);

        /// <summary>
        /// Writes a new info entry with the metadata appended, including exception information.
        /// </summary>
        void Info(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);
        #endregion

        #region Warn
        /// <summary>
        /// Writes a new warn entry.
        /// </summary>
        void Warn(string message, params object[] args);

        /// <summary>
        /// Writes a new warn entry including exception information.
        /// </summary>
        void Warn(Exception ex, string message, params object[] args);

        /// <summary>
        /// Writes a new warn entry with the metadata appended.
        /// </summary>
        void Warn(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);

        /// <summary>
        /// Writes a new warn entry with the metadata appended, including exception information.
        /// </summary>
        void Warn(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);
        #endregion

        #region Error
        /// <summary>
        /// Writes a new error entry.
        /// </summary>
        void Error(string message, params object[] args);

        /// <summary>
        /// Writes a new error entry including exception information.
        /// </summary>
        void Error(Exception ex, string message, params object[] args);

        /// <summary>
        /// Writes a new error entry with the metadata appended.
        /// </summary>
        void Error(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);

        /// <summary>
        /// Writes a new error entry with the metadata appended, including exception information.
        /// </summary>
        void Error(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args);
        #endregion
    }
}
