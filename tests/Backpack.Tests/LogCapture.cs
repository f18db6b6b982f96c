using NLog.Config;
using NLog.Targets;
using Xunit;

// NLog's configuration is shared by the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backpack.Tests
{
    /// <summary>
    /// Points NLog at a fresh memory target that keeps "level|logger|message|exception".
    /// </summary>
    public static class LogCapture
    {
        public static MemoryTarget Start()
        {
            var target = new MemoryTarget { Layout = "${level}|${logger}|${message}|${exception:format=message}" };
            var config = new LoggingConfiguration();
            config.AddRuleForAllLevels(target);
            NLog.LogManager.Configuration = config;
            return target;
        }
    }
}
