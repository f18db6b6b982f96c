using System.Configuration;

namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    /// Reads logger settings from the application's configuration file.
    /// </summary>
    public class LoggerFactoryConfiguration : ILoggerFactoryConfiguration
    {
        #region Private Constructor
        /// <summary>
        /// Default constructor disabled.
        /// </summary>
        private LoggerFactoryConfiguration()
        {
        }
        #endregion

        #region public constructor
        /// <summary>
        /// Implementation of "public" constructor.
        /// </summary>
        /// <returns></returns>
        public static LoggerFactoryConfiguration CreateInstance()
        {
            return new LoggerFactoryConfiguration();
        }
        #endregion

        #region Web Configration File Reader

        #region Session Logger

        /// <summary>
        /// Determines if the session logger (legacy) is enabled.
        /// </summary>
        public bool EnableSessionLogger {
            get {
                var loggerEnabled = false;
                // TryParse accepts "true" or "false" in any case. A missing or unparseable setting
                // counts as false.
                var enabled = bool.TryParse(ConfigurationManager.AppSettings["SessionLoggerEnabled"], out loggerEnabled);
                // The non-short-circuit & is harmless here because both operands are already
                // computed booleans.
                return enabled & loggerEnabled;
            }
        }

        #endregion

        #endregion
    }
}
