/*
 * Migration 146 creates the Mumuser table, ties its PanelId to MapPanel.Id with a foreign key, and
 * adds three OII login columns to PanelUser; Down undoes all of it. The table and key are created
 * and dropped unconditionally, while each PanelUser column is guarded by ColumnExists.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(146)]
    public class CreateTableMUMUser : Migration
    {
        public override void Up()
        {
            // Id is an identity primary key, and Guid defaults to newId(), SQL Server's GUID
            // generator, so inserts may leave both out; the two keypad flags default to true, so a
            // new row is hidden and not editable on the keypad unless set otherwise.
            Database.AddTable(
                "Mumuser",
                new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity), 
                new Column("Guid", DbType.Guid, ColumnProperty.NotNull, "newId()"), 
                new Column("Hash", DbType.Int32, ColumnProperty.NotNull), 
                new Column("PanelId", DbType.Int32, ColumnProperty.Null),
                new Column("Name", DbType.String, ColumnProperty.Null),
                new Column("MumGroupType", DbType.Int32, ColumnProperty.NotNull),              
                new Column("GroupStart", DbType.Int32, ColumnProperty.Null),
                new Column("GroupEnd", DbType.Int32, ColumnProperty.Null),
                new Column("NotVisibleOnKeypad", DbType.Boolean, ColumnProperty.NotNull, true),
                new Column("NotEditableOnKeypad", DbType.Boolean, ColumnProperty.NotNull, true)
                );

            // PanelId is nullable, so a row may name no panel, but a set value must match an
            // existing MapPanel Id; the key can only be added once the table exists.
            Database.AddForeignKey(
                "FK_Mumuser_MapPanel",
                "Mumuser",
                "PanelId",
                "MapPanel",
                "Id");

            if (!Database.ColumnExists("PanelUser", "OIIUserName"))
            {
                Database.AddColumn("PanelUser", new Column("OIIUserName", DbType.String, ColumnProperty.Null));
            }

            if (!Database.ColumnExists("PanelUser", "OIIPassword"))
            {
                Database.AddColumn("PanelUser", new Column("OIIPassword", DbType.String, ColumnProperty.Null));
            }

            if (!Database.ColumnExists("PanelUser", "EnableOIILessAuthMode"))
            {
                // Nullable boolean whose default of 0 reads as false.
                Database.AddColumn("PanelUser", new Column("EnableOIILessAuthMode", DbType.Boolean, ColumnProperty.Null, 0));
            }
        }

        public override void Down()
        {
            // The foreign key is dropped before the table that holds it, the reverse of the order
            // in Up.
            Database.RemoveForeignKey("Mumuser", "FK_Mumuser_MapPanel");
            Database.RemoveTable("Mumuser");

            if (Database.ColumnExists("PanelUser", "OIIUserName"))
            {
                Database.RemoveColumn("PanelUser", "OIIUserName");
            }

            if (Database.ColumnExists("PanelUser", "OIIPassword"))
            {
                Database.RemoveColumn("PanelUser", "OIIPassword");
            }

            if (Database.ColumnExists("PanelUser", "EnableOIILessAuthMode"))
            {
                Database.RemoveColumn("PanelUser", "EnableOIILessAuthMode");
            }
        }
    }
}
