/*
 * Checks that ZipWithPasscodeFolder packs a folder into a zip whose entries are encrypted with the
 * given passcode. The test writes one file into a random temporary folder and zips that folder. It
 * then reads the archive back with DotNetZip and confirms that a wrong passcode is refused and the
 * right one returns the original text.
 */
using System.IO;
using Ionic.Zip;
using Ixdalin.UtilitiesComm;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.UtilitiesComm
{
    public class ZipWithPasscodeTests
    {
        [Fact]
        public void FolderIsZippedAndOpensOnlyWithThePasscode()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "panel.log"), "support data");
            // The archive path is the folder path plus ".zip", so the archive sits beside the
            // folder being zipped, not inside it.
            string zipFile = folder + ".zip";

            ZipWithPasscode.ZipWithPasscodeFolder(folder, zipFile, "1234");

            using (ZipFile zip = ZipFile.Read(zipFile))
            {
                ZipEntry entry = zip["panel.log"];
                Assert.True(entry.UsesEncryption);
                // ThrowsAny accepts BadPasswordException or any type derived from it.
                Assert.ThrowsAny<BadPasswordException>(() => entry.ExtractWithPassword(new MemoryStream(), "0000"));
                MemoryStream content = new MemoryStream();
                entry.ExtractWithPassword(content, "1234");
                Assert.Equal("support data", System.Text.Encoding.ASCII.GetString(content.ToArray()));
            }
            Directory.Delete(folder, true);
            File.Delete(zipFile);
        }
    }
}
