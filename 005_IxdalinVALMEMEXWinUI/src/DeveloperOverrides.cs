/*
 * Holds debugging switches and optional login credentials. The parameterless constructor leaves
 * every switch false and both credentials empty. The constructor taking ini settings fills them
 * from the Developer section, but only when the running domain's friendly name ends with
 * .vshost.exe. Most switches are set by the mere presence of an entry, whatever its value. Setting
 * PopulateLoginWithSuperUser to true reads the operator with id 1 through NHibernate and copies
 * its login name and password into LoginName and Password.
 */
using System;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;

namespace Ixdalin.VALMEMEX.Win.UI
{
  /// <summary>
  /// The class DeveloperOverride is a place where user defined switches may be set for debugging purposes.  
  /// All switches should default to a false state.  
  /// </summary>
  public class DeveloperOverrides
  {
    private bool m_ClearLog;
    private bool m_AutomaticallyLogin;
    private bool m_PopulateLoginWithSuperUser;
    private string m_LoginName;
    private string m_Password;
    private bool m_FixPanelProductIdIfInvalid;
    private bool m_PromptForReboot;
    private bool m_UpperCaseStringsFromResourceFile;
    private bool m_DeleteFilesBeforePublishing;
    private bool m_ShowPredefinedPanels;

    public DeveloperOverrides()
    {
      m_ClearLog = false;
      m_AutomaticallyLogin = false;
      m_PopulateLoginWithSuperUser = false;
      m_LoginName = String.Empty;
      m_Password = String.Empty;
      m_FixPanelProductIdIfInvalid = false;
      m_PromptForReboot = false;
      m_UpperCaseStringsFromResourceFile = false;
      m_DeleteFilesBeforePublishing = false;
      m_ShowPredefinedPanels = false;
    }

    /// <summary>
    /// Outside the .vshost.exe host no field is assigned, so every switch stays false and LoginName
    /// and Password stay null rather than empty.
    /// </summary>
    public DeveloperOverrides(AMS.Profile.Ini iniSettings)
    {
      if(AppDomain.CurrentDomain.FriendlyName.EndsWith(".vshost.exe", StringComparison.InvariantCultureIgnoreCase))
      {
        if(iniSettings.HasEntry("Developer", "LoginName"))
        {
          // A LoginName entry wins over PopulateLoginWithSuperUser; Password is read alongside it
          // without its own HasEntry check.
          m_LoginName = (string) iniSettings.GetValue("Developer", "LoginName");
          m_Password = (string)iniSettings.GetValue("Developer", "Password");
        }
        // PopulateLoginWithSuperUser is ignored in the presence of LoginName     
        else if(iniSettings.HasEntry("Developer", "PopulateLoginWithSuperUser"))
        {
          // Goes through the property setter rather than the field, so the database lookup of the
          // operator with id 1 runs here.
          PopulateLoginWithSuperUser = true;
        }

        // Checked after the credential steps, so credentials from either the LoginName entry or
        // the super user lookup can enable it; if the entry exists but either credential is empty,
        // automatic login stays false.
        if (iniSettings.HasEntry("Developer", "AutomaticallyLogin") && !String.IsNullOrEmpty(m_LoginName) && !String.IsNullOrEmpty(m_Password))
        {
          m_AutomaticallyLogin = true;
        }

        // Each of these is true when its key exists in the Developer section; the entry's value is
        // never read.
        m_ClearLog = iniSettings.HasEntry("Developer", "ClearLog");
        m_FixPanelProductIdIfInvalid = iniSettings.HasEntry("Developer", "FixPanelProductIdIfInvalid");
        m_PromptForReboot = iniSettings.HasEntry("Developer", "PromptForReboot");
        m_UpperCaseStringsFromResourceFile = iniSettings.HasEntry("Developer", "UpperCaseStringsFromResourceFile");
        m_DeleteFilesBeforePublishing = iniSettings.HasEntry("Developer", "DeleteFilesBeforePublishing");
        m_ShowPredefinedPanels = iniSettings.HasEntry("Developer", "ShowPredefinedPanels");
      }
    }

    public bool ClearLog
    {
      get 
      {
        return m_ClearLog;
      }
      set
      {
        m_ClearLog = value;
      }
    }

    public bool AutomaticallyLogin
    {
      get
      {
        return m_AutomaticallyLogin;
      }
      set
      {
        m_AutomaticallyLogin = value;
      }
    }

    public bool PopulateLoginWithSuperUser
    {
      get
      {
        return m_PopulateLoginWithSuperUser;
      }
      set
      {
        // The flag is stored first; only a true value triggers the lookup, and setting false
        // leaves earlier credentials in place.
        m_PopulateLoginWithSuperUser = value;
        // Set the login credentials to the "Super" user
        if(value)
        {
          // The database my not exist yet, so we ignore this setting if can't read credentials.
          try
          {
            IValmemexOperatorDao valmemexOperatorDao = new NHibernateDaoFactory().GetValmemexOperatorDao();
            using (NHibernate.ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
              // Reads the operator whose id is 1 in a new session that is disposed when the using
              // block ends.
              Ixdalin.VALMEMEX.Domain.ValmemexOperator op = valmemexOperatorDao.GetById(session, 1, false);
              m_LoginName = op.LoginName;
              m_Password = op.Password;
            }
          }
          catch (Exception) 
          {
            // Any failure, such as the database not existing yet, turns the flag back off, so
            // callers see false instead of an exception.
            m_PopulateLoginWithSuperUser = false;
          }
        }
      }
    }

    public string LoginName
    {
      get
      {
        return m_LoginName;
      }
      set
      {
        m_LoginName = value;
      }
    }

    public string Password
    {
      get
      {
        return m_Password;
      }
      set
      {
        m_Password = value;
      }
    }

    public bool FixPanelProductIdIfInvalid
    {
      get
      {
        return m_FixPanelProductIdIfInvalid;
      }
      set
      {
        m_FixPanelProductIdIfInvalid = value;
      }
    }

    public bool PromptForReboot
    {
      get
      {
        return m_PromptForReboot;
      }
      set
      {
        m_PromptForReboot = value;
      }
    }

    public bool UpperCaseStringsFromResourceFile 
    {
      get
      {
        return m_UpperCaseStringsFromResourceFile;
      }
      set
      {
        m_UpperCaseStringsFromResourceFile = value;
      }
    }

    public bool DeleteFilesBeforePublishing
    {
      get 
      {
        return m_DeleteFilesBeforePublishing;
      }
      set 
      {
        m_DeleteFilesBeforePublishing = value;
      }
    }

	public bool ShowPredefinedPanels 
    {
      get 
      {
        return m_ShowPredefinedPanels;
      }
      set 
      {
        m_ShowPredefinedPanels = value;
      }
    }
  }
}
