/*
 * PathEx's UNC helpers and its write-and-delete probe.
 */
using System;
using System.IO;
using Xunit;

namespace ObtaTia.Base.Tests
{
    /// <summary>
    /// Tests of PathEx.
    /// </summary>
    public class PathExTests
    {
        [Fact]
        public void UncPathGivesServerAndOtherPathThrows()
        {
            // The server name is the segment after the leading double backslash, "srv" here.
            Assert.True(PathEx.IsUnc(@"\\srv\share\a"));
            Assert.Equal("srv", PathEx.GetServerFromUnc(@"\\srv\share\a"));

            Assert.False(PathEx.IsUnc(@"C:\x"));
            // Assert.Throws requires the exact type, so the failure must be a plain Exception and
            // not a subclass.
            Exception ex = Assert.Throws<Exception>(() => PathEx.GetServerFromUnc(@"C:\x"));
            Assert.Equal("Invalid UNC path", ex.Message);
        }

        [Fact]
        public void CheckWriteDeletePermissionsOnDirectoryAndMissingDirectory()
        {
            // A new, empty temp directory, so that the empty-directory check below sees only what
            // the probe leaves behind.
            string directory = Directory.CreateTempSubdirectory().FullName;
            try
            {
                Assert.True(PathEx.CheckWriteDeletePermissions(directory));
                // The probe is expected to succeed both for a directory and for a file path inside
                // it that does not exist yet, and then to leave nothing behind, not even a.txt.
                Assert.True(PathEx.CheckWriteDeletePermissions(Path.Combine(directory, "a.txt")));
                Assert.Empty(Directory.GetFileSystemEntries(directory));

                // A parent directory that does not exist gives an exception instead of false.
                Assert.Throws<DirectoryNotFoundException>(() => PathEx.CheckWriteDeletePermissions(Path.Combine(directory, "missing")));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }
    }
}
