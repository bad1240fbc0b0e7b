/*
 * Migration 137 adds three non-nullable Device columns: EnableSpeakerOnAmokAlarm and
 * SuppressAmokAlarm (booleans, default true) and KeypadSilentRuleAmok (integer, default 0). It
 * also adds a nullable integer ReportingEvents9Id on tblLPRMiscOptions. Down removes all four.
 * Each column is handled separately behind ColumnExists, so a schema that already has some of them
 * is completed rather than failing.
 */
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(137)]
    public class AppendSystemKeypadDeviceColumnsFor1_4_9 : Migration
    {
        public override void Up()
        {
            if (!Database.ColumnExists("Device", "EnableSpeakerOnAmokAlarm"))
            {
                // Both Amok booleans start as true on every existing device.
                Database.AddColumn("Device",
                 new Column("EnableSpeakerOnAmokAlarm", DbType.Boolean, ColumnProperty.NotNull, true));
            }
            if (!Database.ColumnExists("Device", "SuppressAmokAlarm"))
            {
                Database.AddColumn("Device",
                 new Column("SuppressAmokAlarm", DbType.Boolean, ColumnProperty.NotNull, true));
            }
            if (!Database.ColumnExists("Device", "KeypadSilentRuleAmok"))
            {
                Database.AddColumn("Device",
                 new Column("KeypadSilentRuleAmok", DbType.Int32, ColumnProperty.NotNull, 0));
            }

            if (!Database.ColumnExists("tblLPRMiscOptions", "ReportingEvents9Id"))
            {
                // The column is nullable and has no default, so existing tblLPRMiscOptions rows
                // hold NULL until a value is set.
                Database.AddColumn("tblLPRMiscOptions",
                new Column("ReportingEvents9Id", DbType.Int32, ColumnProperty.Null));
            }
        }

        public override void Down()
        {
            if (Database.ColumnExists("Device", "EnableSpeakerOnAmokAlarm"))
            {
                Database.RemoveColumn("Device", "EnableSpeakerOnAmokAlarm");
            }

            if (Database.ColumnExists("Device", "SuppressAmokAlarm"))
            {
                Database.RemoveColumn("Device", "SuppressAmokAlarm");
            }
            if (Database.ColumnExists("Device", "KeypadSilentRuleAmok"))
            {
                Database.RemoveColumn("Device", "KeypadSilentRuleAmok");
            }

            if (Database.ColumnExists("tblLPRMiscOptions", "ReportingEvents9Id"))
            {
                Database.RemoveColumn("tblLPRMiscOptions", "ReportingEvents9Id");
            }
        }
    }
}
