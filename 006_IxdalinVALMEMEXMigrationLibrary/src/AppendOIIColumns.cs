/*
 * Adds eleven columns as migration step 122 and removes them on downgrade: seven on MapPanel, two
 * on PanelUser, and one each on Device and OperationSet. Each add and each drop sits behind a
 * ColumnExists check, so running either direction again skips columns that are already in the
 * wanted state instead of failing. Ten of the columns are NOT NULL with a default that fills rows
 * already in the table. AssociatedUserId is the exception and starts out NULL.
 */
using Migrator.Framework;
using System.Data;

namespace Ixdalin.VALMEMEX.MigrationLibrary
{
    /// <summary>
    /// DB Migration class to append OII Columns 
    /// </summary>
    [Migration(122)]
    public class AppendOIIColumns : Migration
    {
        /// <summary>
        /// Upgrade the database, appending columns
        /// </summary>
        public override void Up()
        {         
            // The four MapPanel flags from here down default to false, so panels that exist before
            // the upgrade have them off until something changes them.
            if (!Database.ColumnExists("MapPanel", "EnableOII"))
            {
                Database.AddColumn("MapPanel", new Column("EnableOII", DbType.Boolean, property: ColumnProperty.NotNull, defaultValue: false));
            }

            if (!Database.ColumnExists("MapPanel", "ReactionlessInterface"))
            {
                Database.AddColumn("MapPanel", new Column("ReactionlessInterface", DbType.Boolean, property: ColumnProperty.NotNull, defaultValue: false));
            }

            if (!Database.ColumnExists("MapPanel", "AllowBypassUnbypassEvenIfAreaArmed"))
            {
                Database.AddColumn("MapPanel", new Column("AllowBypassUnbypassEvenIfAreaArmed", DbType.Boolean, property: ColumnProperty.NotNull, defaultValue: false));
            }

            if (!Database.ColumnExists("MapPanel", "AllowUnbypassEvenIfResultsInEvent"))
            {
                Database.AddColumn("MapPanel", new Column("AllowUnbypassEvenIfResultsInEvent", DbType.Boolean, property: ColumnProperty.NotNull, defaultValue: false));
            }

            // Both PanelUser flags default to false, so every user already in the table gets false
            // for IsOIIUser and for IsKeypadLoginAllowed.
            if (!Database.ColumnExists("PanelUser", "IsOIIUser"))
            {
                Database.AddColumn("PanelUser", new Column("IsOIIUser", DbType.Boolean, property: ColumnProperty.NotNull, defaultValue: false));
            }

            if (!Database.ColumnExists("PanelUser", "IsKeypadLoginAllowed"))
            {
                Database.AddColumn("PanelUser", new Column("IsKeypadLoginAllowed", DbType.Boolean, property: ColumnProperty.NotNull, defaultValue: false));
            }

            // This is a nullable Int32 with no default, so existing Device rows hold NULL here; no
            // foreign key or index is declared for it in this step.
            if (!Database.ColumnExists("Device", "AssociatedUserId"))
            {
                Database.AddColumn("Device", new Column("AssociatedUserId", DbType.Int32, property: ColumnProperty.Null));
            }

            if (!Database.ColumnExists("OperationSet", "MayChangeNetworkSetting"))
            {
                Database.AddColumn("OperationSet", new Column("MayChangeNetworkSetting", DbType.Boolean, property: ColumnProperty.NotNull, defaultValue: false));
            }
          
            if (!Database.ColumnExists("MapPanel", "UserCodeTamperEnabledForOII"))
            {
                // Unlike the other booleans in this step, this MapPanel flag defaults to true, so
                // existing panels start with it enabled.
                Database.AddColumn("MapPanel", new Column("UserCodeTamperEnabledForOII", DbType.Boolean, property: ColumnProperty.NotNull, defaultValue: true));
            }

            if (!Database.ColumnExists("MapPanel", "MaxIncorrectAttemptsForOII"))
            {
                // Existing panels get 10 here and 2 in LockoutMinutesForOII below. Changing these
                // defaults only affects databases that have not yet run this step, because the
                // guard skips columns that are already present.
                Database.AddColumn("MapPanel", new Column("MaxIncorrectAttemptsForOII", DbType.Int32, property: ColumnProperty.NotNull, defaultValue: 10));
            }

            if (!Database.ColumnExists("MapPanel", "LockoutMinutesForOII"))
            {
                Database.AddColumn("MapPanel", new Column("LockoutMinutesForOII", DbType.Int32, property: ColumnProperty.NotNull, defaultValue: 2));
            }
        }

        /// <summary>
        /// Downgrade the database, removing columns
        /// </summary>
        public override void Down()
        {
            // Down checks and drops the columns one by one in the order Up added them. A column
            // that Up found already present is dropped too, since nothing records which ones Up
            // created.
            if (Database.ColumnExists("MapPanel", "EnableOII"))
            {
                Database.RemoveColumn("MapPanel", "EnableOII");
            }

            if (Database.ColumnExists("MapPanel", "ReactionlessInterface"))
            {
                Database.RemoveColumn("MapPanel", "ReactionlessInterface");
            }

            if (Database.ColumnExists("MapPanel", "AllowBypassUnbypassEvenIfAreaArmed"))
            {
                Database.RemoveColumn("MapPanel", "AllowBypassUnbypassEvenIfAreaArmed");
            }

            if (Database.ColumnExists("MapPanel", "AllowUnbypassEvenIfResultsInEvent"))
            {
                Database.RemoveColumn("MapPanel", "AllowUnbypassEvenIfResultsInEvent");
            }

            if (Database.ColumnExists("PanelUser", "IsOIIUser"))
            {
                Database.RemoveColumn("PanelUser", "IsOIIUser");
            }

            if (Database.ColumnExists("PanelUser", "IsKeypadLoginAllowed"))
            {
                Database.RemoveColumn("PanelUser", "IsKeypadLoginAllowed");
            }

            if (Database.ColumnExists("Device", "AssociatedUserId"))
            {
                Database.RemoveColumn("Device", "AssociatedUserId");
            }

            if (Database.ColumnExists("OperationSet", "MayChangeNetworkSetting"))
            {
                Database.RemoveColumn("OperationSet", "MayChangeNetworkSetting");
            }

            if (Database.ColumnExists("MapPanel", "UserCodeTamperEnabledForOII"))
            {
                Database.RemoveColumn("MapPanel", "UserCodeTamperEnabledForOII");
            }

            if (Database.ColumnExists("MapPanel", "MaxIncorrectAttemptsForOII"))
            {
                Database.RemoveColumn("MapPanel", "MaxIncorrectAttemptsForOII");
            }

            if (Database.ColumnExists("MapPanel", "LockoutMinutesForOII"))
            {
                Database.RemoveColumn("MapPanel", "LockoutMinutesForOII");
            }
        }
    }
}
