using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Cryptography;
using Ixdalin.Utilities.Manifest;
using Ixdalin.Utilities.Reflection;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.Utilities
{
    /// <summary>
    /// Operator login (job 2) and export/import, backup (jobs 21, 22): passwords are stored as a
    /// salted hash, passcodes and export files are encrypted.
    /// </summary>
    public class CryptographyTests
    {
        [Fact]
        public void PasswordIsHashedWithItsSaltAndOnlyTheSamePasswordMatches()
        {
            string salt = CryptoHelper.GenerateSalt();
            string stored = CryptoHelper.GenerateHash("Secret1!" + salt);

            Assert.Equal(stored, CryptoHelper.GenerateHash("Secret1!" + salt));
            Assert.NotEqual(stored, CryptoHelper.GenerateHash("secret1!" + salt));
            Assert.NotEqual(stored, CryptoHelper.GenerateHash("Secret1!" + CryptoHelper.GenerateSalt()));
            // The seeded operator's "default" is weak, so the first login asks for a new password.
            Assert.False(PasswordAdvisor.CheckStrength("default"));
            Assert.True(PasswordAdvisor.CheckStrength("Secret1!"));
        }

        [Fact]
        public void EncryptedValuesAndStreamsReadBackAndForeignDataIsRefused()
        {
            string encrypted = CryptoHelper.Encrypt("1234");
            Assert.NotEqual("1234", encrypted);
            Assert.Equal("1234", CryptoHelper.Decrypt(encrypted));

            // As the exporter hands it over: the zip stream is positioned at its end.
            MemoryStream zip = new MemoryStream(Encoding.UTF8.GetBytes("panel archive"));
            zip.Position = zip.Length;
            MemoryStream file = new MemoryStream();
            CryptoHelper.Encrypt(zip, file);

            MemoryStream imported = new MemoryStream();
            CryptoHelper.Decrypt(new MemoryStream(file.ToArray()), imported);
            Assert.Equal("panel archive", new StreamReader(imported).ReadToEnd());

            CryptoHelperException ex = Assert.Throws<CryptoHelperException>(
                () => CryptoHelper.Decrypt(new MemoryStream(Encoding.UTF8.GetBytes("not an export file at all")), new MemoryStream()));
            Assert.False(string.IsNullOrEmpty(ex.MessageKey));
        }
    }

    /// <summary>
    /// UI language (job 8): strings come from the resource files of the culture chosen.
    /// </summary>
    public class GlobalizedResourceManagerTests
    {
        [Fact]
        public void KeyIsLookedUpInTheChosenCultureAndAMissingKeyGivesNull()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            WriteResources(Path.Combine(folder, "UI.resources"), "Open");
            WriteResources(Path.Combine(folder, "UI.de-DE.resources"), "Öffnen");
            try
            {
                GlobalizedResourceManager manager = new GlobalizedResourceManager("UI", folder);
                Assert.True(manager.IsExternal);

                GlobalizedResourceManager.SetCultureName("en-US");
                Assert.Equal("Open", manager.GetString("OpenButtonText"));
                Assert.Null(manager.GetString("NoSuchKey"));

                GlobalizedResourceManager.SetCultureName("de-DE");
                Assert.Equal("Öffnen", manager.GetString("OpenButtonText"));

                manager.UseUpperCase = true;
                Assert.Equal("ÖFFNEN", manager.GetString("OpenButtonText"));
                Assert.Equal("Öffnen", manager.GetString("OpenButtonText", false));
            }
            finally
            {
                GlobalizedResourceManager.SetCultureName(CultureInfo.CurrentUICulture.Name);
            }
        }

        private static void WriteResources(string path, string text)
        {
            using (ResourceWriter writer = new ResourceWriter(path))
            {
                writer.AddResource("OpenButtonText", text);
            }
        }
    }

    /// <summary>
    /// Deleting an area or user (job 12, 3): it may go only when nothing else refers to it.
    /// </summary>
    public class ReferenceSearchTests
    {
        public class Area { }

        public class Device
        {
            public Area Area { get; set; }

            [ReflectionIgnore(true)]
            public Area LastArea { get; set; }
        }

        public class Panel
        {
            public List<Area> AreaList { get; set; }
            public List<Device> DeviceList { get; set; }
        }

        [Fact]
        public void ReferenceIsFoundUnlessItIsIgnored()
        {
            Area area = new Area();
            Device device = new Device { Area = area, LastArea = area };
            Panel panel = new Panel { AreaList = new List<Area> { area }, DeviceList = new List<Device> { device } };
            List<FindResult> ignore = new List<FindResult> { new FindResult(panel, "AreaList") };

            List<FindResult> found = Ixdalin.Utilities.Reflection.Reflection.FindAllReferences(panel, area, true, ignore);
            Assert.Single(found);
            Assert.Same(device, found[0].FoundObject);
            Assert.Equal("Area", found[0].PropertyName);

            ignore.Add(new FindResult(device, "Area"));
            Assert.False(Ixdalin.Utilities.Reflection.Reflection.ReferenceExists(panel, area, true, ignore));
            Assert.False(Ixdalin.Utilities.Reflection.Reflection.ReferenceExists(panel, new List<string> { "AreaList" }, area));
            Assert.True(Ixdalin.Utilities.Reflection.Reflection.ReferenceExists(panel, new List<string> { "DeviceList" }, area));
        }
    }

    /// <summary>
    /// Saving a panel loaded from the database (job 11): a deep copy is written in place of the
    /// lazily loaded one, and must hold its own objects in the same shape.
    /// </summary>
    public class ObjectCopyTests
    {
        [Fact]
        public void DeepCopyHoldsNewObjectsWithTheirSharedReferencesKept()
        {
            ReferenceSearchTests.Area area = new ReferenceSearchTests.Area();
            ReferenceSearchTests.Panel panel = new ReferenceSearchTests.Panel
            {
                AreaList = new List<ReferenceSearchTests.Area> { area },
                DeviceList = new List<ReferenceSearchTests.Device> { new ReferenceSearchTests.Device { Area = area } }
            };

            ReferenceSearchTests.Panel copy = (ReferenceSearchTests.Panel)ObjectCopy.Copy(panel, true);

            Assert.NotSame(panel.AreaList, copy.AreaList);
            Assert.NotSame(area, copy.AreaList[0]);
            Assert.Same(copy.AreaList[0], copy.DeviceList[0].Area);
        }
    }

    /// <summary>
    /// Connect and send (jobs 24, 26): the program's configuration and the panel's are in step when
    /// the manifest the panel keeps gives the same checksum as the files built here.
    /// </summary>
    public class ManifestTests
    {
        [Fact]
        public void PanelManifestOfTheSameFilesGivesTheSameChecksum()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "users.xml.bz2"), "users");
            File.WriteAllText(Path.Combine(folder, "panel.xml.bz2"), "panel");

            string local = Manifest.CalculateChecksum(Manifest.CreateManifest(folder));
            string panelManifest = Manifest.CalculateChecksum(new List<byte>(Encoding.UTF8.GetBytes("users"))) + "  users.xml.bz2\n"
                + Manifest.CalculateChecksum(new List<byte>(Encoding.UTF8.GetBytes("panel"))) + "  panel.xml.bz2\n";

            Assert.Equal(local, Manifest.CalculateChecksum(Manifest.LoadManifest(new StringReader(panelManifest))));
            File.WriteAllText(Path.Combine(folder, "panel.xml.bz2"), "changed");
            Assert.NotEqual(local, Manifest.CalculateChecksum(Manifest.CreateManifest(folder)));
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Database at start-up and in Options (jobs 1, 4): the connection string is a setting, and the
    /// database it names is checked for and created on the PostgreSQL stand-in (.ci/db-up).
    /// </summary>
    public class DatabaseManagerTests
    {
        [Fact]
        public void ConnectionStringIsReadFromItsSetting()
        {
            // The setting lives in the running program's config file; it is put back afterwards.
            string file = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                // As the Options page composes it, in SQL Server form.
                DatabaseManager.SetConnectionString("Data Source=127.0.0.1;Initial Catalog=valmemex;Uid=valmemex;Pwd=valmemex;", "valmemex_setting");
                Assert.Equal("127.0.0.1/valmemex_setting", new DatabaseManager(DatabaseManager.GetConnectionString()).ToString());
                Assert.Contains("Username=valmemex", DatabaseManager.GetConnectionString());
            }
            finally
            {
                if (before == null)
                {
                    File.Delete(file);
                }
                else
                {
                    File.WriteAllText(file, before);
                }
            }
        }

        [Fact]
        public void MissingDatabaseIsReportedThenCreated()
        {
            string name = "valmemex_util_" + Guid.NewGuid().ToString("N");
            DatabaseManager manager = new DatabaseManager("Host=127.0.0.1;Username=valmemex;Password=valmemex;Pooling=false;Database=" + name);

            Assert.False(manager.DatabaseExists());
            manager.CreateSqlServerDatabase(@"C:\unused");
            try
            {
                Assert.True(manager.DatabaseExists());
            }
            finally
            {
                using (var connection = DatabaseManager.CreateConnection("Host=127.0.0.1;Username=valmemex;Password=valmemex;Pooling=false;Database=postgres"))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = "DROP DATABASE " + name;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
