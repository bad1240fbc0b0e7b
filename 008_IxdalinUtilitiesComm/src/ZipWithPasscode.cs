/*
 * Packs a folder into a password-protected zip file using DotNetZip.
 */
using Ionic.Zip;

namespace Ixdalin.UtilitiesComm
{
    public class ZipWithPasscode
    {

        public static void ZipWithPasscodeFolder (string folderPath, string fileName, string passcode)
        {
            using (ZipFile zip = new ZipFile())
            {
                // Set before AddDirectory, since each entry takes the password in effect when it
                // is added.
                zip.Password = passcode;               
                zip.AddDirectory(folderPath);
                zip.Save(fileName);
            }
        }
    }
}
