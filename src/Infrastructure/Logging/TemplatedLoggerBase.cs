using System;
using NLog;

namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    /// Templated wrapper around a base logger. This assumes a templatable log entry message.
    /// </summary>
    /// <remarks>
    /// <code>
    /// public sealed class FooLogger : TemplatedLoggerBase
    /// {
    ///     public FooLogger() { 
    ///         // set the template to a foo-logger type log entry message. When you call Trace("..."), this templated message will prepend the string.
    ///         SetLogEntryTemplate("Foo Logger: ");
    ///     }
    /// }
    /// </code>
    /// </remarks>
    public abstract class TemplatedLoggerBase : ITemplatedLogger
    {
        /// <summary>
        /// One NLog logger is shared by every subclass, so all entries are logged under
        /// TemplatedLoggerBase's name rather than the subclass's name.
        /// </summary>
        private static readonly Logger _log = NLog.LogManager.GetCurrentClassLogger();

        #region Templated methods
        /// <summary>
        /// Sets the log message template to only include a category
        /// </summary>
        protected void SetLogEntryTemplate(string category) {
            // Replaces any earlier template. Until a setter runs, LogEntryTemplate is null, and
            // messages start with a single space.
            LogEntryTemplate = string.Format("Category:{0}", category);
        }
            
        /// <summary>
        /// Sets the log message template to include a category and organization
        /// </summary>
        protected void SetLogEntryTemplate(string category, int organizationId) {
            // For example, ("Mail", 42) gives "Category:Mail Organization:42".
            LogEntryTemplate = string.Format("Category:{0} Organization:{1}", category, organizationId.ToString());
        }

        /// <summary>
        /// Sets the log message template to include a category and custom log message
        /// </summary>
        protected void SetLogEntryTemplate(string category, string customLogEntryTemplate) {
            LogEntryTemplate = string.Format("Category:{0} {1}", category, customLogEntryTemplate);
        }

        /// <summary>
        /// Sets the log message template to include a category, organization and custom log message
        /// </summary>
        protected void SetLogEntryTemplate(string category, int organizationId, string customLogEntryTemplate) {
            LogEntryTemplate = string.Format("Category:{0} Organization:{1} {2}", 
                category, 
                organizationId.ToString(), 
                customLogEntryTemplate);
        }

        /// <summary>
        /// Exposure to the log message template.
        /// </summary>
        public string LogEntryTemplate { get; set; }

        /// <summary>
        /// Uses a templated log message string and appends the custom message.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private string WriteTemplatedMessage(string message)
        {
            // For example, template "Category:Mail" and message "sent" give "Category:Mail sent".
            return string.Format("{0} {1}", LogEntryTemplate, message);
        }

        /// <summary>
        /// combine formuatted args string into the message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private static string FormatMessage(string message, params object[] args)
        {
            // This uses string.Format, not NLog formatting. Mismatched braces throw
            // FormatException, and no args returns the message unchanged.
            return string.Format(message, args);
        }
        #endregion

        #region Log Implementations
        /// <summary>
        /// shorthand for trace message to signal the method started
        /// </summary>
        /// <param name="methodName"></param>
        public void MethodStart(String methodName)
        {
            // The params overload formats "{0} started" first, then calls the single-string Trace,
            // which applies the template.
            Trace("{0} started", methodName);
        }

        /// <summary>
        /// Shorthand method for trace messages to signal method end.
        /// </summary>
        /// <param name="methodName"></param>
        public void MethodEnd(String methodName)
        {
            Trace("{0} ended", methodName);
        }

        /// <summary>
        /// A standard debug log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        public void Debug(string message)
        {
            _log.Debug(WriteTemplatedMessage(message));
        }
        /// <summary>
        /// A standard debug log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Debug(string message, params object[] args)
        {
            // Overload resolution sends a call with only a message to Debug(string), so this path
            // only runs with arguments. Messages that contain braces should use the
            // single-argument form.
            Debug(FormatMessage(message, args));
        }

        /// <summary>
        /// A standard trace log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        public void Trace(string message)
        {
            _log.Trace(WriteTemplatedMessage(message));
        }
        /// <summary>
        /// A standard trace log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Trace(string message, params object[] args)
        {
            Trace(FormatMessage(message, args));
        }

        /// <summary>
        /// A standard info log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        public void Info(string message)
        {
            _log.Info(WriteTemplatedMessage(message));
        }
        /// <summary>
        /// A standard info log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Info(string message, params object[] args)
        {
            Info(FormatMessage(message, args));
        }

        /// <summary>
        /// A standard warn log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        public void Warn(string message)
        {
            _log.Warn(WriteTemplatedMessage(message));
        }
        /// <summary>
        /// A standard warn log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Warn(string message, params object[] args)
        {
            Warn(FormatMessage(message, args));
        }

        /// <summary>
        /// A standard error log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        public void Error(string message)
        {
            _log.Error(WriteTemplatedMessage(message));
        }
        /// <summary>
        /// A standard error log with an injected template message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Error(string message, params object[] args)
        {
            Error(FormatMessage(message, args));
        }

        /// <summary>
        /// Logs an exception as an error.
        /// NOTE: Only supports logging a message string.
        /// </summary>
        /// <param name="exception"></param>
        public void Error(Exception exception)
        {
            // Only the exception's ToString text is logged. It is passed as a single string, so it
            // never goes through string.Format.
            Error(exception.ToString());
        }
        #endregion
    }
}
