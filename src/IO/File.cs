/*
 * Static helpers read text files, write streams, bytes or text to disk, and replace invalid
 * file-name characters. WriteToFile and ReadFile catch file-system exceptions and log them through
 * one logger taken from LogManager, so a failed write only shows in the log and a failed or
 * missing read returns null. The other methods let exceptions reach the caller.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Backpack.Infrastructure.Logging;

namespace Backpack.IO
{
    public static class File
    {
        private static readonly ILogger Log = LogManager.GetCurrentClassLogger();

        public static string ReadFromFile(string filePath)
        {
            // Encoding.Default depends on the runtime and machine, so the same file can decode
            // differently on different systems.
            return ReadFromFile(filePath, Encoding.Default);
        }

        public static string ReadFromFile(string filePath, Encoding encoding)
        {
            using (var sr = new StreamReader(filePath, encoding))
            {
                return sr.ReadToEnd();
            }
        }

        public static string SanitizePath(string path, char replaceChar)
        {
            // LastIndexOf gives -1 when no separator is present, so the whole string is treated as
            // the file name. For "logs\a?b.txt" on Windows with '_', the index is 5, "logs\" is
            // kept and the result is "logs\a_b.txt".
            var fileNameIndex = path.LastIndexOf(Path.DirectorySeparatorChar) + 1;
            var result = new StringBuilder();
            result.Append(path.Substring(0, fileNameIndex));
            // Only characters after the last separator are checked, so the directory part is never
            // altered.
            for (var i = fileNameIndex; i < path.Length; i++)
            {
                var c = path[i];
                foreach (var invalidChar in Path.GetInvalidFileNameChars())
                {
                    if (c.Equals(invalidChar))
                    {
                        c = replaceChar;
                        break;
                    }
                }
                result.Append(c);
            }
            return result.ToString();
        }

        public static void WriteFromStream(Stream stream, string filePath)
        {
            // FileMode.Create truncates an existing file, and CopyTo starts at the source stream's
            // current position.
            using (var fileStream = System.IO.File.Open(filePath, FileMode.Create))
            {
                stream.CopyTo(fileStream);
            }
        }

        /// <summary>
        /// Writes the bytes to file
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <param name="filePath">The file path.</param>
        public static async Task WriteBytesAsync(byte[] bytes, string filePath)
        {
            // No other opener may share the file while writing; the final true requests
            // asynchronous I/O with a 4096-byte buffer.
            using (var fileStream = new FileStream(
                filePath, 
                FileMode.Create, 
                FileAccess.Write, 
                FileShare.None, 
                4096, 
                true))
            {
                await fileStream.WriteAsync(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Writes to file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="content">The content.</param>
        public static void WriteToFile(string filePath, string content)
        {
            try
            {
                // Check if exists
                CreateLocalDirectory(filePath);
                System.IO.File.WriteAllText(filePath, content);
            }
            catch (ArgumentNullException e)
            {
                // The catch order matters: PathTooLongException and DirectoryNotFoundException
                // derive from IOException, and ArgumentNullException from ArgumentException, so
                // each must precede its base type.
                Log.Error("Error saving  : Null path {0}", e.Message);
            }
            catch (PathTooLongException e)
            {
                Log.Error("Error saving  : Path or filename exceeds maximum length {0}", e.Message);
            }
            catch (DirectoryNotFoundException e)
            {
                Log.Error("Error saving : Directory not found {0}", e.Message);
            }
            catch (IOException e)
            {
                Log.Error("Error saving  : File could not be opened {0}", e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Log.Error("Error saving  : Unauthorized Access {0}", e.Message);
            }
            catch (ArgumentException e)
            {
                Log.Error("Error saving  : Invalid path {0}", e.Message);
            }
        }

        /// <summary>
        /// Reads the contents of a file
        /// </summary>
        /// <param name="filePath">The file path</param>
        /// <returns></returns>
        public static string ReadFile(string filePath)
        {
            try
            {
                // Exists returns false for a missing file or a null path, so those cases return
                // null without logging.
                if (System.IO.File.Exists(filePath))
                    return System.IO.File.ReadAllText(filePath);
            }
            catch (ArgumentNullException e)
            {
                Log.Error("Error reading file  : Null path {0}", e.Message);
            }
            catch (PathTooLongException e)
            {
                Log.Error("Error reading file  : Path or filename exceeds maximum length {0}", e.Message);
            }
            catch (DirectoryNotFoundException e)
            {
                Log.Error("Error reading file : Directory not found {0}", e.Message);
            }
            catch (IOException e)
            {
                Log.Error("Error reading file  : File could not be opened {0}", e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Log.Error("Error reading file  : Unauthorized Access {0}", e.Message);
            }
            catch (ArgumentException e)
            {
                Log.Error("Error reading file : Invalid path {0}", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Creates the local directory.
        /// </summary>
        /// <param name="localPath">The local path.</param>
        private static void CreateLocalDirectory(string localPath)
        {
            string fileName = Path.GetFileName(localPath);
            // GetFileName returns null only for a null path.
            if (fileName == null)
                return;
            string directoryName = Path.GetDirectoryName(localPath);
            // An empty or null directory name means a bare file name or a root, so nothing is
            // created; CreateDirectory builds every missing level.
            if (!String.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }
        }
    }
}
