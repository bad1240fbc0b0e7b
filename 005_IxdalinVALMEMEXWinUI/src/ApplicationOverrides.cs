/*
 * Holds the diagnostic and development switches the program can be started with, as instance flags
 * plus two values. The default constructor sets every flag to its default and also rewrites and
 * saves the application settings. The INI constructor runs the default constructor first and then
 * reads the "Application" section. For most keys only the presence of the entry matters, while
 * ExecuteRPCFile is parsed as a Boolean and ExportAsXMLFileName is taken as text. BrowsableLevel
 * folds three of the flags into one level.
 */
using System;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Win.UI.Properties;
using AMS.Profile;

namespace Ixdalin.VALMEMEX.Win.UI
{
  public class ApplicationOverrides
  {
    #region Private data

    private bool m_DebugSolutionExplorer;
    private bool m_ShowDevelopmentProperties;
    private bool m_ShowEngineeringProperties;
    private bool m_TroubleshootMode;
    private bool m_ShowExtraOutputMessages;
    private bool m_DebugPropertyName;
    private bool m_DisableHelp;
    private bool m_EnableCopyUser;
    private bool m_ClearHistoryEventsBeforeReceive;
    private bool m_BypassUserDbSyncCheckOnConnect;
    private bool m_BypassHistoryDbSyncCheckOnConnect;
    private bool m_PreserveTempFolder;
    private bool m_ExecuteRPCFile;
    /// <summary>
    /// The default constructor gives this a default name, and an ExportAsXMLFileName entry in the
    /// INI file replaces it whenever the entry exists.
    /// </summary>
    private string m_ExportAsXMLFileName;
    private bool m_ShowDetailSendMessages;

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor
    /// </summary>
    public ApplicationOverrides()
    {
      m_DebugSolutionExplorer = false;
      m_ShowDevelopmentProperties = false;
      m_ShowEngineeringProperties = false;
      m_TroubleshootMode = false;
      m_ShowExtraOutputMessages = false;
      m_DebugPropertyName = false;
      m_DisableHelp = false;
      m_EnableCopyUser = false;
      m_ClearHistoryEventsBeforeReceive = false;
      m_BypassUserDbSyncCheckOnConnect = false;
      m_BypassHistoryDbSyncCheckOnConnect = false;
      m_PreserveTempFolder = false;

      // If a program option is not provided, the program should default to include RPC file execution
      m_ExecuteRPCFile = true;

      m_ExportAsXMLFileName = "user_database.bz2";

      m_ShowDetailSendMessages = false;

      // SmartConnect is turned off on every construction; only the INI constructor, which runs
      // this one first, can turn it back on from the EnableSmartConnect entry.
      Settings.Default.SmartConnect = false;
      // Mono saves a setting still at its default as empty; set to its own value, each is saved as it is.
      foreach (System.Configuration.SettingsPropertyValue value in Settings.Default.PropertyValues)
      {
        value.PropertyValue = value.PropertyValue;
      }
      // The settings are written here, so building this class has a side effect even without an
      // INI file; the INI constructor saves a second time.
      Settings.Default.Save();
    }

    /// <summary>
    /// Constructor which takes an INI file.  Typically used for run-time diagnostic scenarios.
    /// </summary>
    /// <param name="iniSettings">The INI file settings.</param>
    public ApplicationOverrides(Ini iniSettings)
      : this()
    {
      // Presence alone turns a flag on: an entry such as DebugSolutionExplorer=false still sets it
      // to true, and a missing entry leaves the false set by the default constructor.
      m_DebugSolutionExplorer = iniSettings.HasEntry("Application", "DebugSolutionExplorer");
      // Written to the field directly, so the InternalRelease check in the
      // ShowDevelopmentProperties setter does not apply to an INI entry.
      m_ShowDevelopmentProperties = iniSettings.HasEntry("Application", "ShowDevelopmentProperties");
      m_ShowEngineeringProperties = iniSettings.HasEntry("Application", "ShowEngineeringProperties");
      m_TroubleshootMode = iniSettings.HasEntry("Application", "TroubleshootMode");
      m_ShowExtraOutputMessages = iniSettings.HasEntry("Application", "ShowExtraOutputMessages");
      m_DebugPropertyName = iniSettings.HasEntry("Application", "DebugPropertyName");
      m_DisableHelp = iniSettings.HasEntry("Application", "DisableHelp");
      m_EnableCopyUser = iniSettings.HasEntry("Application", "EnableCopyUser");
      m_ClearHistoryEventsBeforeReceive = iniSettings.HasEntry("Application", "ClearHistoryEventsBeforeReceive");
      m_BypassUserDbSyncCheckOnConnect = iniSettings.HasEntry("Application", "BypassUserDbSyncCheckOnConnect");
      m_BypassHistoryDbSyncCheckOnConnect = iniSettings.HasEntry("Application", "BypassHistoryDbSyncCheckOnConnect");
      m_PreserveTempFolder = iniSettings.HasEntry("Application", "PreserveTempFolder");
      // Unlike the flags above, this key uses its value; without the entry the default of true set
      // by the other constructor stays.
      if (iniSettings.HasEntry("Application", "ExecuteRPCFile"))
      {
        string value = iniSettings.GetValue("Application", "ExecuteRPCFile").ToString();
        // An empty value also keeps the default of true.
        if (!String.IsNullOrEmpty(value))
        {
          // TryParse writes false when the text isn't a Boolean, so "True" or "true" gives true,
          // while "1" or "yes" turns RPC file execution off.
          Boolean.TryParse(value, out m_ExecuteRPCFile);
        }
      }

      if (iniSettings.HasEntry("Application", "ExportAsXMLFileName"))
      {
        m_ExportAsXMLFileName = iniSettings.GetValue("Application", "ExportAsXMLFileName").ToString();
      }

      m_ShowDetailSendMessages = iniSettings.HasEntry("Application", "ShowDetailSendMessages");

      // The presence of EnableSmartConnect, not its value, decides the setting, and the Save call
      // below stores it at once.
      Settings.Default.SmartConnect = iniSettings.HasEntry("Application", "EnableSmartConnect");
      Settings.Default.Save();
    }

    #endregion

    #region Public Properties

    public bool DebugSolutionExplorer
    {
      get { return m_DebugSolutionExplorer; }
      set { m_DebugSolutionExplorer = value; }
    }

    /// <summary>
    /// Recomputed on every get, so a later change made through any of the three setters shows up at
    /// once.
    /// </summary>
    public BrowsableLevelTypes BrowsableLevel
    {
      // The checks run in priority order, so Development beats Engineering, which beats Troubleshoot;
      // with none set the level is Normal.
      get
      {
        BrowsableLevelTypes level = BrowsableLevelTypes.Normal;
        if (m_ShowDevelopmentProperties)
        {
          level = BrowsableLevelTypes.Development;
        }
        else if (m_ShowEngineeringProperties)
        {
          level = BrowsableLevelTypes.Engineering;
        }
        else if (m_TroubleshootMode)
        {
          level = BrowsableLevelTypes.Troubleshoot;
        }

        return level;
      }
    }


    public bool ShowDevelopmentProperties
    {
      get { return m_ShowDevelopmentProperties; }
      set
      {
        // Development properties can be turned on through this setter only when the program is not
        // ClickOnce deployed; otherwise any value stores false.
        if (ApplicationDetails.InternalRelease)
        {
          m_ShowDevelopmentProperties = value;
        }
        else
        {
          m_ShowDevelopmentProperties = false;
        }
      }
    }

    public bool ShowEngineeringProperties
    {
      get { return m_ShowEngineeringProperties; }
      set { m_ShowEngineeringProperties = value; }
    }

    public bool TroubleshootMode
    {
      get { return m_TroubleshootMode; }
      set { m_TroubleshootMode = value; }
    }

    public bool ShowExtraOutputMessages
    {
      get { return m_ShowExtraOutputMessages; }
      set { m_ShowExtraOutputMessages = value; }
    }

    public bool DebugPropertyName
    {
      get { return m_DebugPropertyName; }
      set { m_DebugPropertyName = value; }
    }

    public bool DisableHelp
    {
      get { return m_DisableHelp; }
      set { m_DisableHelp = value; }
    }

    public bool EnableCopyUser
    {
      get { return m_EnableCopyUser; }
      set { m_EnableCopyUser = value; }
    }

    public bool ClearHistoryEventsBeforeReceive
    {
      get { return m_ClearHistoryEventsBeforeReceive; }
      set { m_ClearHistoryEventsBeforeReceive = value; }
    }

    public bool BypassUserDbSyncCheckOnConnect
    {
      get { return m_BypassUserDbSyncCheckOnConnect; }
      set { m_BypassUserDbSyncCheckOnConnect = value; }
    }

    public bool BypassHistoryDbSyncCheckOnConnect
    {
      get { return m_BypassHistoryDbSyncCheckOnConnect; }
      set { m_BypassHistoryDbSyncCheckOnConnect = value; }
    }

    public bool PreserveTempFolder
    {
      get { return m_PreserveTempFolder; }
      set { m_PreserveTempFolder = value; }
    }

    public bool ExecuteRPCFile
    {
      get { return m_ExecuteRPCFile; }
      set { m_ExecuteRPCFile = value; }
    }

    public String ExportAsXMLFileName
    {
      get { return m_ExportAsXMLFileName; }
      set { m_ExportAsXMLFileName = value; }
    }

    public bool ShowDetailSendMessages
    {
      get { return m_ShowDetailSendMessages; }
      set { m_ShowDetailSendMessages = value; }
    }

    #endregion
  }
}
