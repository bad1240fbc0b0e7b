/*
 * Migration 33 creates a link table whose two columns point into different tables.
 * CodedArmingDeviceId references Device, and CaldelioArmingUnitId references DeviceContainer, so
 * both tables must exist first.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    [Migration(33)]
   	public class CreateTableCodedArmingDevice2CaldelioArmingUnit : Migration
	{
		public override void Up()
		{
			Database.AddTable("CodedArmingDevice2CaldelioArmingUnit",
				new Column("CodedArmingDeviceId", DbType.Int32, ColumnProperty.NotNull),
				new Column("CaldelioArmingUnitId", DbType.Int32, ColumnProperty.NotNull)
			);
			// The composite key allows each device and container pairing only once.
			Database.AddPrimaryKey("PK_CodedArmingDevice2CaldelioArmingUnit", "CodedArmingDevice2CaldelioArmingUnit", new string[] { "CodedArmingDeviceId", "CaldelioArmingUnitId" }); 
			Database.AddForeignKey("FK_CodedArmingDevice2CaldelioArmingUnit_CodedArmingDevice", "CodedArmingDevice2CaldelioArmingUnit", "CodedArmingDeviceId", "Device", "Id");
			Database.AddForeignKey("FK_CodedArmingDevice2CaldelioArmingUnit_CaldelioArmingUnit", "CodedArmingDevice2CaldelioArmingUnit", "CaldelioArmingUnitId", "DeviceContainer", "Id");
		}

		public override void Down()
		{
			// Dropping the table removes its key and both foreign keys, so Down needs no other
			// step.
			Database.RemoveTable("CodedArmingDevice2CaldelioArmingUnit");
		}		
	}
}
