using System;
using System.Diagnostics;
using System.Reflection;

namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    /// The LogManager class type.
    /// DO NOT MODIFY OUR LOGGING FRAMWORK ARBITRARILY!
    /// </summary>
    public class LogManager
    {
        #region DO NOT MODIFY ANY CODE BEYOND THIS POINT, PLEASE

        #region Fields
        /// <summary>
        /// A singleton reference to the logger factory required by the legacy components. DO NOT MODIFY.
        /// </summary>
        private static ILoggerFactory _factory { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Static constructor required by Locked down components.
        /// </summary>
        static LogManager()
        {
            // The configuration and factory are built once, on first use of LogManager. The
            // session flag is fixed from that point on.
            LoggerFactoryConfiguration configuration = LoggerFactoryConfiguration.CreateInstance();
            _factory = LoggerFactory.CreateInstance(configuration);
        }
        #endregion

        #region Get* methods
        /// <summary>
        /// Retrieves an instance of a base logger from the factory.
        /// </summary>
        /// <returns>An instance of a base logger.</returns>
        public static ILogger Get()
        {
            return _factory.Get();
        }

        /// <summary>
        /// Retrieves an instance of a base logger assoicated with the name
        /// provided as an argument.
        /// </summary>
        /// <returns>An instance of a base logger.</returns>
        public static ILogger Get(string name)
        {
            return _factory.Get(name);
        }

        /// <summary>
        /// Retrives an instance of a base logger instance bound to the
        /// name of class in which the method was called from.
        /// </summary>
        /// <returns></returns>
        public static ILogger GetCurrentClassLogger()
        {
            // get instance of current frame
            StackFrame frame = new StackFrame(1, false);
            string name = null;
            MethodBase method = frame.GetMethod();
            // get the class type
            Type type = method.DeclaringType;
            // DeclaringType is null for dynamic methods, so the method name is used instead.
            if (type == null)
            {
                // the method is part of dynamic code so we associate the method name with the logger name
                name = method.Name;
            }
            else
            {
                name = type.FullName;
            }
            return _factory.Get(name);
        }
        #endregion

        #endregion
    }
}
