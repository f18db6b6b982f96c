namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    ///     The LoggerFactory class is type designed to work w/ LogManager member.
    ///     LogManager is a static type that was created in order to match LOCKED-DOWN
    ///     legacy components. PLEASE DO NOT MODIFY ANY OF THE LEGACY LOGGING COMPONENTS
    ///     OR MODIFY THE DESIGN OF THE LOGGING FRAMEWORK DIRECTLY.
    /// </summary>
    public partial class LoggerFactory : ILoggerFactory
    {
        #region " Fields"

        /// <summary>
        ///     base logger instance
        /// </summary>
        private static ILogger baseLogger;

        /// <summary>
        /// Factory that keeps the session-logger flag read from configuration. The base logger is
        /// shared by all instances.
        /// </summary>
        private bool _enableSessionLogger;

        #endregion

        #region " Constructors"

        /// <summary>
        ///     Default static constructor for the NLog logger type.
        /// </summary>
        static LoggerFactory()
        {
            // Created once per AppDomain, when LoggerFactory is first used.
            baseLogger = LoggerNLog.GetLogger();
        }

        private LoggerFactory(ILoggerFactoryConfiguration config)
        {
            // The flag is read once, when the instance is built, so later changes to app settings
            // have no effect on this instance.
            _enableSessionLogger = config.EnableSessionLogger;
        }

        /// <summary>
        ///     public "constructor" of the LoggerFactory class type. Returns a new instance on every call.
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public static LoggerFactory CreateInstance(ILoggerFactoryConfiguration config)
        {
            return new LoggerFactory(config);
        }

        #endregion

        #region " Get* methods"

        /// <summary>
        ///     Returns the shared base logger.
        /// </summary>
        public ILogger Get()
        {
            return baseLogger;
        }

        /// <summary>
        ///     Returns the NLog logger of the given name.
        /// </summary>
        public ILogger Get(string name)
        {
            return LoggerNLog.GetLogger(name);
        }

        #endregion
    }
}
