namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    /// Hands out the loggers that LogManager returns.
    /// </summary>
    public interface ILoggerFactory
    {
        /// <summary>
        /// Retrieves the shared base logger.
        /// </summary>
        ILogger Get();

        /// <summary>
        /// Retrieves the logger of the given name.
        /// </summary>
        ILogger Get(string name);
    }
}
