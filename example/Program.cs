/*
 * Runs a short demo of the library. It parses a number from text and checks it against one range
 * it fits and one it does not. It then formats a fixed UTC date, makes a random code, and writes a
 * temporary file and reads it back, logging each result through the class logger.
 */
using System;
using System.IO;
using Backpack.Extensions;
using Backpack.Helpers;
using Backpack.Infrastructure.Logging;

namespace Backpack.Example
{
    /// <summary>
    /// Calls a few of the library's helpers and logs what they give.
    /// </summary>
    public static class Program
    {
        private static readonly ILogger Log = LogManager.GetCurrentClassLogger();

        public static void Main()
        {
            int count = "42".ParseOrDefault(0);
            Guard.InRange(count, 1, 100, "count");
            Log.Info("Parsed {0}, which is in range 1 to 100", count);

            try
            {
                // 42 lies outside 1 to 10, so this guard throws and the catch below logs a warning
                // instead of ending the program.
                Guard.InRange(count, 1, 10, "count");
            }
            catch (ArgumentOutOfRangeException e)
            {
                Log.Warn("Guard refused {0}: {1}", count, e.Message);
            }

            var moment = new DateTime(2014, 7, 12, 0, 0, 0, DateTimeKind.Utc);
            Log.Info("{0} is Unix time {1}", moment.ToMonthDayYear(), moment.ToUnixTime());
            Log.Info("Random URL-safe code: {0}", UrlHelper.GenerateRandomUrlSafeString());

            string path = Path.Combine(Path.GetTempPath(), "backpack-example", "note.txt");
            // Written out in full because the System.IO import would otherwise bind File to
            // System.IO.File.
            Backpack.IO.File.WriteToFile(path, "Hello from Backpack");
            Log.Info("Read back from {0}: {1}", path, Backpack.IO.File.ReadFile(path));
        }
    }
}
