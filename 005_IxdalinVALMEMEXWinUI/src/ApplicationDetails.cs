/*
 * Keeps process-wide facts about the running program in static state: its version, whether it runs
 * as a ClickOnce network deployment, and the result of a ClickOnce update check. The static
 * constructor reads the deployment once, and where the ClickOnce types can't load it falls back to
 * the assembly version and treats the program as not deployed. CheckForUpdates starts an
 * asynchronous check whose result OnCheckForUpdateCompleted copies into the update fields, and
 * UpdateApplication starts a download whose end OnUpdateCompleted records. Nothing here waits on
 * either operation, so the update properties show a result only after the matching event has
 * fired.
 */
using System;
using System.Reflection;
using System.Deployment.Application;
using log4net;
using Ixdalin.VALMEMEX.Win.UI.Properties;

namespace Ixdalin.VALMEMEX.Win.UI
{
  public static class ApplicationDetails
  {
    #region Private constant definitions

    #endregion

    #region Private Data
    private static readonly ILog m_Logger =
      LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// False means the program is not network deployed, which InternalRelease reports as true; the
    /// Mono fallback also leaves it false.
    /// </summary>
    private static bool m_ClickOnceDeployment;
    private static Version m_Version;

    // dynamic: Mono's System.Deployment holds no ClickOnce types, and a field of a missing type
    // would stop this class from loading.
    private static dynamic m_CurrentDeployment;

    /// <summary>
    /// Written only by OnCheckForUpdateCompleted, which also clears the next four fields whenever
    /// no update is available or reading the result fails.
    /// </summary>
    private static bool m_UpdateIsAvailable = false;
    private static bool m_UpdateIsRequired = false;
    private static Version m_AvailableVersion;
    private static Version m_MinimumRequiredVersion;
    private static long m_UpdateBytes;
    private static bool m_UpdateCompleted = false;
    private static string m_ProductDescription;
    private static DbMigrationInfo m_DatabaseMigrationInfo;
    private static bool m_bLaunchByCMS = false;
    #endregion

    static ApplicationDetails()
    {
      // Without ClickOnce (Mono) the deployment can't be asked: the start goes on as on a machine
      // where the program is not network deployed.
      try { ReadDeployment(); }
      catch (TypeLoadException) { m_ClickOnceDeployment = false; m_Version = typeof(ApplicationDetails).Assembly.GetName().Version; }
    }

    /// <summary>
    /// The ClickOnce references sit in their own method so that a missing type fails when this
    /// method is compiled, inside the constructor's try, and not in the constructor itself.
    /// </summary>
    private static void ReadDeployment()
    {
      m_ClickOnceDeployment = ApplicationDeployment.IsNetworkDeployed;
      if (m_ClickOnceDeployment)
      {
        m_CurrentDeployment = ApplicationDeployment.CurrentDeployment;

        m_Version = ApplicationDeployment.CurrentDeployment.CurrentVersion;

        m_CurrentDeployment.CheckForUpdateCompleted +=
          new CheckForUpdateCompletedEventHandler(OnCheckForUpdateCompleted);

        m_CurrentDeployment.UpdateCompleted +=
          new System.ComponentModel.AsyncCompletedEventHandler(OnUpdateCompleted);
      }
      else
      {
        // The program is not deployed, so the version comes from the entry assembly, whereas the
        // Mono fallback reads the assembly that holds this class.
        m_Version = Assembly.GetEntryAssembly().GetName().Version;
      }
    }

    private static void OnUpdateCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
    {
      // A failed update leaves the flag as it was, so UpdateCompleted stays false unless an
      // earlier update reported no error.
      if (e.Error == null)
      {
        m_UpdateCompleted = true;
      }
    }

    #region Public Properties

    public static bool InternalRelease
    {
      get { return !m_ClickOnceDeployment; }
    }

    public static String ProductName
    {
      get
      {
        return (Program.ResourceManager.GetString("APP_NAME"));
      }
    }

    public static Version ProductVersion
    {
      get
      {
        return m_Version;
      }
    }

    public static string DatabaseVersion
    {
      get
      {
        // Falls back to the localized "Unknown" text until DatabaseMigrationInfo holds a non-empty
        // post-migration version.
        if (m_DatabaseMigrationInfo != null && !String.IsNullOrEmpty(m_DatabaseMigrationInfo.AfterMigrationVersion))
        {
          return m_DatabaseMigrationInfo.AfterMigrationVersion;
        }
        return (Program.ResourceManager.GetString("Unknown"));
      }
    }

    public static string CompanyName
    {
      get { return "Ixdalin Security Systems"; }
    }

    public static String Copyright
    {
      get
      {
        // Reads only attributes declared directly on the executing assembly, takes the first one,
        // and gives an empty string when there is none.
        object[] custAtt =
          Assembly.GetExecutingAssembly().GetCustomAttributes(
          typeof(AssemblyCopyrightAttribute), false);

        if (custAtt.Length == 0)
        {
          return String.Empty;
        }
        return ((AssemblyCopyrightAttribute)custAtt[0]).Copyright;
      }
    }

    public static string ProductDescription
    {
      get { return m_ProductDescription; }
    }

    public static DbMigrationInfo DatabaseMigrationInfo
    {
      get { return m_DatabaseMigrationInfo; }
      set { m_DatabaseMigrationInfo = value; }
    }

    public static dynamic CurrentDeployment
    {
      get { return m_CurrentDeployment; }
    }

    public static bool UpdateIsAvailable
    {
      get { return m_UpdateIsAvailable; }
    }

    public static bool UpdateIsRequired
    {
      get { return m_UpdateIsRequired; }
    }

    public static Version AvailableVersion
    {
      get { return m_AvailableVersion; }
    }

    public static Uri UpdateLocation
    {
      // Read through the dynamic deployment object, so this needs the static constructor to have
      // found a ClickOnce deployment.
      get { return m_CurrentDeployment.UpdateLocation; }
    }

    public static bool UpdateCompleted
    {
      get { return m_UpdateCompleted; }
    }


    #endregion

    #region Public Methods

    public static void CheckForUpdates()
    {
      // Checks run only on ClickOnce deployments; on any other program the call throws before
      // anything is logged.
      if (InternalRelease)
      {
        throw new InvalidOperationException("Can't use ClickOnce update on a non-ClickOnce deployed application");
      }
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.InfoFormat("Checking for updates asynchronously using UpdateLocation: {0}", UpdateLocation);
      }
      m_CurrentDeployment = ApplicationDeployment.CurrentDeployment;
      // Returns at once; the result arrives later in OnCheckForUpdateCompleted through the handler
      // attached in ReadDeployment.
      m_CurrentDeployment.CheckForUpdateAsync();
    }

    public static void UpdateApplication()
    {
      if (m_Logger.IsInfoEnabled)
        m_Logger.InfoFormat(@"Starting Async Update");
      // Starts the download and returns at once; OnUpdateCompleted reports its end.
      m_CurrentDeployment.UpdateAsync();
    }

    /// <summary>
    /// Occurs when operation being performed by CheckForUpdateAsync 
    /// or CheckForUpdateAsyncCancel is completed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private static void OnCheckForUpdateCompleted(object sender, CheckForUpdateCompletedEventArgs e)
    {
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.InfoFormat("Asynchronous CheckForUpdate completed");
      }

      try
      {
        // Reading these event properties throws when the check failed or was cancelled, and the
        // catch below turns that into a no-update result.
        m_UpdateIsAvailable = e.UpdateAvailable;
        if (e.UpdateAvailable)
        {
          m_UpdateIsRequired = e.IsUpdateRequired;
          m_AvailableVersion = e.AvailableVersion;
          m_MinimumRequiredVersion = e.MinimumRequiredVersion;
          m_UpdateBytes = e.UpdateSizeBytes;
        }
        else
        {
          // With no update, values left by an earlier check are cleared so that no stale version
          // or size is reported; the catch clears the same values.
          m_UpdateIsRequired = false;
          m_AvailableVersion = null;
          m_MinimumRequiredVersion = null;
          m_UpdateBytes = 0;
        }
      }
      catch (Exception ex)
      {
        if (m_Logger.IsErrorEnabled)
        {
          m_Logger.Error("Error trying to set values", ex);
        }
        m_UpdateIsAvailable = false;
        m_UpdateIsRequired = false;
        m_AvailableVersion = null;
        m_MinimumRequiredVersion = null;
        m_UpdateBytes = 0;
      }
    }

    public static bool LaunchByCMS
    {
      get { return m_bLaunchByCMS; }
      set { m_bLaunchByCMS = value; }
    }


    #endregion
  }
}
