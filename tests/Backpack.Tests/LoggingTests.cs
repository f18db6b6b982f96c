/*
 * Checks the NLog-backed loggers through a memory target that records level, logger name, message
 * and exception message for each entry. It covers named, base and class loggers at each level, and
 * metadata appended to messages. It also covers the session logger switch read from the app config
 * file, and a templated logger whose template prefix changes between calls.
 */
using System;
using System.Configuration;
using Backpack.Infrastructure.Logging;
using Xunit;

namespace Backpack.Tests
{
    public class LoggingTests
    {
        /// <summary>
        /// Exposes the protected template setters so the test can switch templates between entries.
        /// </summary>
        private sealed class MailLogger : TemplatedLoggerBase
        {
            public MailLogger()
            {
                // Starts with category Mail and organization 42, giving the prefix Category:Mail
                // Organization:42.
                SetLogEntryTemplate("Mail", 42);
            }

            public void Template(string category) => SetLogEntryTemplate(category);

            public void Template(string category, string custom) => SetLogEntryTemplate(category, custom);

            public void Template(string category, int organizationId, string custom) => SetLogEntryTemplate(category, organizationId, custom);
        }

        [Fact]
        public void LoggersWriteEachLevelThroughNLog()
        {
            var logs = LogCapture.Start();
            ILogger orders = LogManager.Get("orders");
            var failure = new InvalidOperationException("boom");

            orders.Trace("placed {0}", 7);
            orders.Debug("placed {0}", 7);
            orders.Info("placed {0}", 7);
            orders.Warn(failure, "placed {0}", 7);
            orders.Error(failure, "placed {0}", 7);
            // The base logger writes with an empty logger name, seen as the empty field in
            // Info||base|.
            LogManager.Get().Info("base");
            // Named after the calling class, so the entry shows Backpack.Tests.LoggingTests.
            LogManager.GetCurrentClassLogger().Info("mine");

            Assert.Equal(new[]
            {
                "Trace|orders|placed 7|",
                "Debug|orders|placed 7|",
                "Info|orders|placed 7|",
                "Warn|orders|placed 7|boom",
                "Error|orders|placed 7|boom",
                "Info||base|",
                "Info|Backpack.Tests.LoggingTests|mine|"
            }, logs.Logs);
            Assert.Equal("orders", orders.LogName);
        }

        [Fact]
        public void MetadataIsAppendedAsKeyValuePairs()
        {
            var logs = LogCapture.Start();
            ILogger orders = LogManager.Get("orders");
            var metadata = new[] { LogEntryMetadata.CreateInstance("First", "Name"), LogEntryMetadata.CreateInstance("Id", "7") };

            // Pairs are written Key:Value and joined by single spaces.
            Assert.Equal("First:Name Id:7", LogEntryMetadata.GetLogString(metadata));
            orders.Warn(new[] { metadata[0] }, "hi");
            orders.Trace(metadata, "n {0}", 1);
            // Empty metadata adds nothing, not even a trailing space.
            orders.Debug(new LogEntryMetadata[0], "plain");
            // The exception goes to the exception field, not into the message.
            orders.Info(new InvalidOperationException("boom"), metadata, "x");
            orders.Error(metadata, "y");

            Assert.Equal(new[]
            {
                "Warn|orders|hi First:Name|",
                "Trace|orders|n 1 First:Name Id:7|",
                "Debug|orders|plain|",
                "Info|orders|x First:Name Id:7|boom",
                "Error|orders|y First:Name Id:7|"
            }, logs.Logs);
            // A key containing a space is rejected.
            Assert.Throws<ArgumentException>(() => LogEntryMetadata.CreateInstance("bad key", "x"));
        }

        [Fact]
        public void SessionLoggerFollowsTheAppSetting()
        {
            var file = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // With no SessionLoggerEnabled entry the flag is false.
            Assert.False(LoggerFactoryConfiguration.CreateInstance().EnableSessionLogger);

            file.AppSettings.Settings.Add("SessionLoggerEnabled", "true");
            file.Save();
            // Saving writes the file, but ConfigurationManager keeps cached settings until the
            // section is refreshed.
            ConfigurationManager.RefreshSection("appSettings");
            try
            {
                Assert.True(LoggerFactoryConfiguration.CreateInstance().EnableSessionLogger);
            }
            finally
            {
                // Removed in finally so later tests and runs see the setting absent again, even if
                // the assert fails.
                file.AppSettings.Settings.Remove("SessionLoggerEnabled");
                file.Save();
                ConfigurationManager.RefreshSection("appSettings");
            }
        }

        [Fact]
        public void TemplatedLoggerPutsTheTemplateFirst()
        {
            var logs = LogCapture.Start();
            var mail = new MailLogger();

            mail.Info("sent");
            mail.MethodStart("Run");
            mail.MethodEnd("Run");
            mail.Debug("d {0}", 1);
            mail.Warn("w");
            // The exception itself becomes the message text after the template, and the exception
            // field stays empty.
            mail.Error(new InvalidOperationException("boom"));
            // The category-only template drops the organization from later entries.
            mail.Template("Mail");
            mail.Trace("t");
            // The custom text follows the category and comes before the message.
            mail.Template("Mail", "custom");
            mail.Error("e {0}", 2);
            mail.Template("Mail", 42, "custom");
            mail.Info("i");

            // Entries carry the base class name, not MailLogger, as their logger name.
            Assert.Equal(new[]
            {
                "Info|Backpack.Infrastructure.Logging.TemplatedLoggerBase|Category:Mail Organization:42 sent|",
                "Trace|Backpack.Infrastructure.Logging.TemplatedLoggerBase|Category:Mail Organization:42 Run started|",
                "Trace|Backpack.Infrastructure.Logging.TemplatedLoggerBase|Category:Mail Organization:42 Run ended|",
                "Debug|Backpack.Infrastructure.Logging.TemplatedLoggerBase|Category:Mail Organization:42 d 1|",
                "Warn|Backpack.Infrastructure.Logging.TemplatedLoggerBase|Category:Mail Organization:42 w|",
                "Error|Backpack.Infrastructure.Logging.TemplatedLoggerBase|Category:Mail Organization:42 System.InvalidOperationException: boom|",
                "Trace|Backpack.Infrastructure.Logging.TemplatedLoggerBase|Category:Mail t|",
                "Error|Backpack.Infrastructure.Logging.TemplatedLoggerBase|Category:Mail custom e 2|",
                "Info|Backpack.Infrastructure.Logging.TemplatedLoggerBase|Category:Mail Organization:42 custom i|"
            }, logs.Logs);
        }
    }
}
