/*
 * Writes and reads real files under a fresh temporary folder. It checks that a write into an
 * impossible path logs one error instead of throwing, and that path sanitizing touches only the
 * file name.
 */
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using File = Backpack.IO.File;

namespace Backpack.Tests
{
    public class FileTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own empty folder.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory().FullName;

        [Fact]
        public async Task FilesAreWrittenAndReadBack()
        {
            // The new subfolder does not exist yet; the write is expected to create it.
            string path = Path.Combine(_folder, "new", "a.txt");
            File.WriteToFile(path, "first");
            Assert.Equal("first", File.ReadFile(path));

            string bytesPath = Path.Combine(_folder, "b.txt");
            await File.WriteBytesAsync(Encoding.UTF8.GetBytes("second"), bytesPath);
            Assert.Equal("second", File.ReadFromFile(bytesPath));

            string streamPath = Path.Combine(_folder, "c.txt");
            File.WriteFromStream(new MemoryStream(Encoding.UTF8.GetBytes("third")), streamPath);
            Assert.Equal("third", File.ReadFromFile(streamPath, Encoding.UTF8));

            Assert.Null(File.ReadFile(Path.Combine(_folder, "missing.txt")));
        }

        [Fact]
        public void FailedWriteLogsItsReason()
        {
            var logs = LogCapture.Start();
            string blocker = Path.Combine(_folder, "blocker");
            System.IO.File.WriteAllText(blocker, "");
            // blocker is a file, so no directory can be created beneath it and the write must
            // fail.
            string path = Path.Combine(blocker, "sub", "a.txt");

            File.WriteToFile(path, "lost");

            Assert.False(System.IO.File.Exists(path));
            string entry = Assert.Single(logs.Logs);
            Assert.StartsWith("Error|Backpack.IO.File|Error saving", entry);
            Assert.Contains(Path.Combine(blocker, "sub"), entry);
        }

        [Fact]
        public void SanitizePathCleansOnlyTheFileName()
        {
            // The null character sits in both the folder and the file name, but only the file
            // name's copy is replaced.
            string path = Path.Combine("d\0r", "a\0b");

            Assert.Equal(Path.Combine("d\0r", "a_b"), File.SanitizePath(path, '_'));
            Assert.Equal("a_b", File.SanitizePath("a\0b", '_'));
        }
    }
}
