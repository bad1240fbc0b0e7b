using System;
namespace Ixdalin.VALMEMEX.Win.UI
{
  /// <summary>
  /// The migration information.
  /// </summary>
  public class DbMigrationInfo
  {
    private bool m_Success;

    /// <summary>
    /// The constructor.
    /// </summary>
    /// <param name="beforeVersion">The database version before migration.</param>
    /// <param name="afterVersion">>The database version after migration.</param>
    /// <param name="success">The migration process was successful or not.</param>
    public DbMigrationInfo(int beforeVersion, int afterVersion, bool success)
      : this(beforeVersion.ToString(), afterVersion.ToString(), success)
    {
    }

    /// <summary>
    /// The constructor.
    /// </summary>
    /// <param name="beforeVersion">The database version before migration.</param>
    /// <param name="afterVersion">>The database version after migration.</param>
    /// <param name="success">The migration process was successful or not.</param>
    public DbMigrationInfo(Int64 beforeVersion, Int64 afterVersion, bool success)
      : this(beforeVersion.ToString(), afterVersion.ToString(), success)
    {
    }


    /// <summary>
    /// Versions are kept as text, so the numeric constructors format them with ToString and every
    /// comparison is a string comparison.
    /// </summary>
    private string m_BeforeMigrationVersion = String.Empty;
    private string m_AfterMigrationVersion = String.Empty;

    /// <summary>
    /// The constructor.
    /// </summary>
    /// <param name="beforeVersion">The database version before migration.</param>
    /// <param name="afterVersion">>The database version after migration.</param>
    /// <param name="success">The migration process was successful or not.</param>
    public DbMigrationInfo(string beforeVersion, string afterVersion, bool success)
    {
      // Values are stored as given, so a null version and an empty version compare as different.
      m_BeforeMigrationVersion = beforeVersion;
      m_AfterMigrationVersion = afterVersion;
      m_Success = success;
    }

    /// <summary>
    /// The database version before migration.
    /// </summary>
    public string BeforeMigrationVersion
    {
      get
      {
        return m_BeforeMigrationVersion;
      }
    }

    /// <summary>
    /// The database version after migration.
    /// </summary>
    public string AfterMigrationVersion
    {
      get
      {
        return m_AfterMigrationVersion;
      }
    }

    /// <summary>
    /// The migration process was successful or not.
    /// </summary>
    public bool Success
    {
      get
      {
        return m_Success;
      }
    }

    /// <summary>
    /// The database is migrated.
    /// </summary>
    public bool DatabaseWasMigrated
    {
      get
      {
        // This comparison is ordinal and ignores Success. For example, (12, 13, false) reports
        // true and (12, 12, true) reports false, and "5" and "05" count as different versions.
        return (m_AfterMigrationVersion != m_BeforeMigrationVersion);
      }
    }
  }
}
