using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(118)]
    public class AppendTransmissionPathLDColumns : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "ModemBaudRate"))
            {
                // ModemBaudRate is stored as a string, while ModemType next to it is an Int32.
                Database.AddColumn("Device", new Column("ModemBaudRate", DbType.String, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "ModemType"))
            {
                Database.AddColumn("Device", new Column("ModemType", DbType.Int32, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "ApnName"))
            {
                Database.AddColumn("Device", new Column("ApnName", DbType.String, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "UserName"))
            {
                Database.AddColumn("Device", new Column("UserName", DbType.String, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "Password"))
            {
                Database.AddColumn("Device", new Column("Password", DbType.String, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "IsUSBModem"))
            {
                // IsUSBModem is a nullable Boolean, so a device can hold true, false or no value
                // at all.
                Database.AddColumn("Device", new Column("IsUSBModem", DbType.Boolean, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "SimPin"))
            {
                Database.AddColumn("Device", new Column("SimPin", DbType.String, ColumnProperty.Null));
            }
            if (!Database.ColumnExists("Device", "DiagnosticTime"))
            {
                // DiagnosticTime is an Int32, and no unit is stated here.
                Database.AddColumn("Device", new Column("DiagnosticTime", DbType.Int32, ColumnProperty.Null));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "ModemBaudRate"))
            {
                Database.RemoveColumn("Device", "ModemBaudRate");
            }
            if (Database.ColumnExists("Device", "ModemType"))
            {
                Database.RemoveColumn("Device", "ModemType");
            }
            if (Database.ColumnExists("Device", "ApnName"))
            {
                Database.RemoveColumn("Device", "ApnName");
            }
            if (Database.ColumnExists("Device", "UserName"))
            {
                Database.RemoveColumn("Device", "UserName");
            }
            if (Database.ColumnExists("Device", "Password"))
            {
                Database.RemoveColumn("Device", "Password");
            }
            if (Database.ColumnExists("Device", "IsUSBModem"))
            {
                Database.RemoveColumn("Device", "IsUSBModem");
            }
            if (Database.ColumnExists("Device", "SimPin"))
            {
                Database.RemoveColumn("Device", "SimPin");
            }
            if (Database.ColumnExists("Device", "DiagnosticTime"))
            {
                Database.RemoveColumn("Device", "DiagnosticTime");
            }
        }
    }
}
