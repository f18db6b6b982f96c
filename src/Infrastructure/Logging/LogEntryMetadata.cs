using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Backpack.Infrastructure.Logging
{
    /// <summary>
    /// Wrapper object that represents any valid NLog key-value/Context pair.
    /// This value object inherently supports "structure logging." Each log entry metadata object contains a Key and a Value.
    /// The Key must contain a valid NLog string placeholder for the value to show up in the NLog configuration.
    /// "Value" is an arbitrary string value that populates the Key.
    /// 
    /// For exmple: with a Key of "First" and a Value of "Name" will produce the following statement Appended to a log message
    /// "First:Name" in the log file or otherwise.
    /// 
    /// When paired with the structured methods of the logger, this creates a flexible manner in which to produce log messages
    /// Usage Example:
    /// 
    /// var logMessage = LogEntryMetadata.CreateInstance("FirstName", "Sample")
    /// Logger.Trace(new[] { logMessage }, "This is my favorite method");
    /// 
    /// This code produces the following log message: "This is my favorite method FirstName:Sample"
    /// </summary>
    public class LogEntryMetadata
    {
        /// <summary>
        /// Represents the key-value pair in which the log entry message will be appended into.
        /// </summary>
        private KeyValuePair<string, string> _item;

        /// <summary>
        /// Instantiates a new instance of this object.
        /// </summary>
        /// <param name="key">Key that represents the Value. Must contain NLog placeholder type key with corresponding Nlog configuration file placeholders.</param>
        /// <param name="val">Value represented by the Key.</param>
        private LogEntryMetadata(string key, string val)
        {
            this._item = new KeyValuePair<string, string>(key, val);
        }

        /// <summary>
        /// Keys are letters only, so they cannot carry spaces, colons or braces into the
        /// "Key:Value" text. The value itself is not checked.
        /// </summary>
        private static Regex _keyRegex = new Regex(@"^[a-zA-Z]+$");
        /// <summary>
        /// Public creator. Validates the key against a regular expression and throws and exception if otherwise.
        /// </summary>
        public static LogEntryMetadata CreateInstance(string key, string val)
        {
            // A null key makes IsMatch throw ArgumentNullException rather than the
            // ArgumentException below.
            if (!_keyRegex.IsMatch(key))
            {
                throw new ArgumentException("key can only contain upper and lower case letters.");
            }
            return new LogEntryMetadata(key, val);
        }

        /// <summary>
        /// Compiles the key-value pair into an NLog "properties" string.
        /// </summary>
        /// <returns>The string including :</returns>
        private string GetLogString()
        {
            // Produces "Key:Value". A null value gives "Key:".
            return string.Format("{0}:{1}", this._item.Key, this._item.Value);
        }

        /// <summary>
        /// Given an enumerable list of log entry metadata, returns a concatenated string containing all NLog Key-Value pair.
        /// </summary>
        /// <param name="entries"></param>
        /// <returns>NLog entry properties string.</returns>
        public static string GetLogString(IEnumerable<LogEntryMetadata> entries)
        {
            var str = new StringBuilder();
            foreach (var entry in entries)
            {
                // A space goes before every pair except the first. For example, two entries give
                // "A:1 B:2", and an empty list gives "".
                str.AppendFormat("{0}{1}", ((str.Length > 0) ? " " : string.Empty), entry.GetLogString());
            }
            return str.ToString();
        }
    }
}
