namespace Ixdalin.VALMEMEX.MigrationLibrary
{
  /// <summary>
  /// The State class is used to store
  /// state values that can be used within the 
  /// Migration files.
  /// </summary>
  public static class State
  {
    /// <summary>
    /// Stores the value indicating whether migrations are
    /// running against a new or existing database.
    /// </summary>
    private static bool m_IsNewDatabase;

    /// <summary>
    /// Gets or sets a value indicating whether migrations are
    /// running against a new or existing database.
    /// </summary>
    /// <value>
    /// True indicates that migrations are running against a new
    /// database.
    /// </value>
    public static bool IsNewDatabase
    {
      // Static, so the value is shared by every migration in the process until it is reset.
      get => m_IsNewDatabase;
      set => m_IsNewDatabase = value;
    }

    /// <summary>
    /// Gets the current project database tag associated with this build 
    /// of the VALMEMEX.
    /// </summary>
    public static string CurrentDatabaseTag
    {
      // Always returns the same fixed tag for this build.
      get
      {
        return "RPSforMAP";
      }
    }
  }
}
