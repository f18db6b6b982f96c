namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    /// Logger settings read by the LoggerFactory.
    /// </summary>
    public interface ILoggerFactoryConfiguration
    {
        /// <summary>
        /// Determines if the session logger (legacy) is enabled.
        /// </summary>
        bool EnableSessionLogger { get; }
    }
}
