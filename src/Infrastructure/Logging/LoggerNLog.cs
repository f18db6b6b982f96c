using NLog;
using System;
using System.Collections.Generic;

namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    /// Logger type which wraps a NLog type. Structured logging is supported by appending
    /// log entry metadata to the message.
    /// </summary>
    internal class LoggerNLog : ILogger
    {
        /// <summary>
        /// A single Nlog instance.
        /// </summary>
        private Logger _log;

        /// <summary>
        /// Gets the name of the log.
        /// </summary>
        public string LogName
        {
            get
            {
                return this._log.Name;
            }
        }

        /// <summary>
        /// Default constructor disabled.
        /// </summary>
        private LoggerNLog() {
        }

        /// <summary>
        ///     Returns a new instance of a LoggerNLog type.
        /// </summary>
        /// <returns></returns>
        public static LoggerNLog GetLogger()
        {
            LoggerNLog logger = new LoggerNLog();
            // An empty name gives the unnamed NLog logger.
            logger._log = NLog.LogManager.GetLogger(string.Empty);
            return logger;
        }

        /// <summary>
        /// Gets a NLog instance by its string name.
        /// </summary>
        /// <param name="name">A C# class name</param>
        /// <returns></returns>
        public static LoggerNLog GetLogger(string name)
        {
            LoggerNLog logger = new LoggerNLog();
            logger._log = NLog.LogManager.GetLogger(name);
            return logger;
        }

        #region Trace
        /// <summary>
        ///     Writes a new log entry at the NLog trace entry type.
        /// </summary>
        /// <param name="message"></param>
        public void Trace(string message, params object[] args)
        {
            // The message and args go to NLog as a format template, so literal braces in the
            // message must be escaped.
            this._log.Trace(message, args);
        }

        /// <summary>
        ///     Writes a new log entry including exception information at the NLog trace entry type.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="message"></param>
        public void Trace(Exception ex, string message, params object[] args)
        {
            this._log.Trace(ex, message, args);
        }

        /// <summary>
        /// Writes a new trace entry including Nlog-string-placeholder formatted metadata
        /// </summary>
        /// <param name="metadata">Nlog properties object.</param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Trace(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            // The metadata is appended before NLog formats the string, so braces inside metadata
            // values would be read as placeholders.
            this._log.Trace(this.AppendMetadata(metadata, message), args);
        }

        /// <summary>
        /// Writes a new trace entry including Nlog-string-placeholder formatted metadata and an exception stack.
        /// </summary>
        /// <param name="metadata">Nlog properties object.</param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Trace(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            this._log.Trace(ex, this.AppendMetadata(metadata, message), args);
        }
        #endregion

        #region Debug
        /// <summary>
        ///     Writes a new log entry at the Nlog debug entry type.
        /// </summary>
        /// <param name="message"></param>
        public void Debug(string message, params object[] args)
        {
            this._log.Debug(message, args);
        }
        /// <summary>
        ///     Writes a new log entry including exception information at the NLog debug entry type.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="message"></param>
        public void Debug(Exception ex, string message, params object[] args)
        {
            this._log.Debug(ex, message, args);
        }

        /// <summary>
        /// Writes a new debug entry including Nlog-string-placeholder formatted metadata
        /// </summary>
        /// <param name="metadata">Nlog properties object.</param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Debug(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            this._log.Debug(this.AppendMetadata(metadata, message), args);
        }

        /// <summary>
        /// Writes a new debug entry including Nlog-string-placeholder formatted metadata and an exception entry.
        /// </summary>
        /// <param name="metadata">Nlog properties object.</param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Debug(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            this._log.Debug(ex, this.AppendMetadata(metadata, message), args);
        }
        #endregion

        #region Info
        /// <summary>
        ///     Writes a new log entry at the Nlog info entry type.
        /// </summary>
        /// <param name="message"></param>
        public void Info(string message, params object[] args)
        {
            this._log.Info(message, args);
        }
        /// <summary>
        ///     Writes a new log entry including exception information at the NLog info entry type.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="message"></param>
        public void Info(Exception ex, string message, params object[] args)
        {
            this._log.Info(ex, message, args);
        }

        /// <summary>
        /// Writes a new info entry including Nlog-string-placeholder formatted metadata
        /// </summary>
        /// <param name="metadata">Nlog properties object.</param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Info(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            this._log.Info(this.AppendMetadata(metadata, message), args);
        }

        /// <summary>
        /// Writes a new info entry including Nlog-string-placeholder formatted metadata and an exception entry
        /// </summary>
        /// <param name="metadata">Nlog properties object.</param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Info(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            this._log.Info(ex, this.AppendMetadata(metadata, message), args);
        }
        #endregion

        #region Warn
        /// <summary>
        ///     Writes a new log entry at the Nlog warn entry type.
        /// </summary>
        /// <param name="message"></param>
        public void Warn(string message, params object[] args)
        {
            this._log.Warn(message, args);
        }
        /// <summary>
        ///     Writes a new log entry including exception information at the NLog warn entry type.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="message"></param>
        public void Warn(Exception ex, string message, params object[] args)
        {
            this._log.Warn(ex, message, args);
        }

        /// <summary>
        /// Writes a new warn entry including Nlog-string-placeholder formatted metadata
        /// </summary>
        /// <param name="metadata">Nlog properties object.</param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Warn(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            this._log.Warn(this.AppendMetadata(metadata, message), args);
        }

        /// <summary>
        /// Writes a new warn entry including Nlog-string-placeholder formatted metadata and an exception entry
        /// </summary>
        /// <param name="metadata">Nlog properties object.</param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Warn(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            this._log.Warn(ex, this.AppendMetadata(metadata, message), args);
        }
        #endregion

        #region Error
        /// <summary>
        ///     Writes a new log entry at the Nlog error entry type.
        /// </summary>
        /// <param name="message"></param>
        public void Error(string message, params object[] args)
        {
            this._log.Error(message, args);
        }

        /// <summary>
        ///     Writes a new log entry including exception information at the NLog error entry type.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="message"></param>
        public void Error(Exception ex, string message, params object[] args)
        {
            this._log.Error(ex, message, args);
        }

        #region Structured
        /// <summary>
        /// Writes a new error entry including Nlog-string-placeholder formatted metadata
        /// </summary>
        /// <param name="metadata">Nlog properties object.</param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Error(IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            this._log.Error(this.AppendMetadata(metadata, message), args);
        }

        public void Error(Exception ex, IEnumerable<LogEntryMetadata> metadata, string message, params object[] args)
        {
            this._log.Error(ex, this.AppendMetadata(metadata, message), args);
        }
        #endregion
        #endregion

        /// <summary>
        /// Given a string and an enumerable list of log entry metadata, returns a concatenated version of the string in which all NLog Key-Value pair items are appended.
        /// This method produces the "structured logging" behavior for the LoggerNLog type. This method is called by all Error, Info, Warning, Trace, and Debug methods.
        /// </summary>
        /// <param name="metadata"></param>
        /// <returns></returns>
        private string AppendMetadata(IEnumerable<LogEntryMetadata> metadata, string message)
        {
            // Throws if metadata is null, because GetLogString enumerates it.
            var context = LogEntryMetadata.GetLogString(metadata);
            // Empty metadata leaves the message unchanged, without a trailing space.
            if (context.Length > 0) {
                return message + " " + context;
            }
            return message;
        }
    }
}
