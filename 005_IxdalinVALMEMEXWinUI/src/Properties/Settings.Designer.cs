namespace Ixdalin.VALMEMEX.Win.UI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Logs")]
        public string LoggingFolderPath {
            get {
                return ((string)(this["LoggingFolderPath"]));
            }
            set {
                this["LoggingFolderPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogLevelDebug {
            get {
                return ((bool)(this["LogLevelDebug"]));
            }
            set {
                this["LogLevelDebug"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DatabaseLogLevelDebug {
            get {
                return ((bool)(this["DatabaseLogLevelDebug"]));
            }
            set {
                this["DatabaseLogLevelDebug"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SmartConnect {
            get {
                return ((bool)(this["SmartConnect"]));
            }
            set {
                this["SmartConnect"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StaticConfigFilePath {
            get {
                return ((string)(this["StaticConfigFilePath"]));
            }
            set {
                this["StaticConfigFilePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OverrideStaticConfigFilePath {
            get {
                return ((bool)(this["OverrideStaticConfigFilePath"]));
            }
            set {
                this["OverrideStaticConfigFilePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int InactivityTimeoutMinutes {
            get {
                return ((int)(this["InactivityTimeoutMinutes"]));
            }
            set {
                this["InactivityTimeoutMinutes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Backup")]
        public string BackupFolder {
            get {
                return ((string)(this["BackupFolder"]));
            }
            set {
                this["BackupFolder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Help")]
        public string HelpFilePath {
            get {
                return ((string)(this["HelpFilePath"]));
            }
            set {
                this["HelpFilePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int ConnectionTimeoutSeconds {
            get {
                return ((int)(this["ConnectionTimeoutSeconds"]));
            }
            set {
                this["ConnectionTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DatabaseTimeoutSeconds {
            get {
                return ((int)(this["DatabaseTimeoutSeconds"]));
            }
            set {
                this["DatabaseTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int ConfigUpdateTimeoutSeconds {
            get {
                return ((int)(this["ConfigUpdateTimeoutSeconds"]));
            }
            set {
                this["ConfigUpdateTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int FirmwareUpdateTimeoutSeconds {
            get {
                return ((int)(this["FirmwareUpdateTimeoutSeconds"]));
            }
            set {
                this["FirmwareUpdateTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int HeartbeatTimeoutSeconds {
            get {
                return ((int)(this["HeartbeatTimeoutSeconds"]));
            }
            set {
                this["HeartbeatTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int HeartbeatIntervalSeconds {
            get {
                return ((int)(this["HeartbeatIntervalSeconds"]));
            }
            set {
                this["HeartbeatIntervalSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int HeartbeatPanelTimeoutSeconds {
            get {
                return ((int)(this["HeartbeatPanelTimeoutSeconds"]));
            }
            set {
                this["HeartbeatPanelTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int PPPConnectionTimeoutSeconds {
            get {
                return ((int)(this["PPPConnectionTimeoutSeconds"]));
            }
            set {
                this["PPPConnectionTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int PPPDatabaseTimeoutSeconds {
            get {
                return ((int)(this["PPPDatabaseTimeoutSeconds"]));
            }
            set {
                this["PPPDatabaseTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int PPPConfigUpdateTimeoutSeconds {
            get {
                return ((int)(this["PPPConfigUpdateTimeoutSeconds"]));
            }
            set {
                this["PPPConfigUpdateTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int PPPFirmwareUpdateTimeoutSeconds {
            get {
                return ((int)(this["PPPFirmwareUpdateTimeoutSeconds"]));
            }
            set {
                this["PPPFirmwareUpdateTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int PPPHeartbeatTimeoutSeconds {
            get {
                return ((int)(this["PPPHeartbeatTimeoutSeconds"]));
            }
            set {
                this["PPPHeartbeatTimeoutSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int PPPHeartbeatIntervalSeconds {
            get {
                return ((int)(this["PPPHeartbeatIntervalSeconds"]));
            }
            set {
                this["PPPHeartbeatIntervalSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public int PPPHeartbeatPanelTimeoutSeconds {
            get {
                return ((int)(this["PPPHeartbeatPanelTimeoutSeconds"]));
            }
            set {
                this["PPPHeartbeatPanelTimeoutSeconds"] = value;
            }
        }
    }
}
