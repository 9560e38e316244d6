namespace TOSCAContinuousIntegration.TOSCACIClient.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.4.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WebserviceAuthenticationUsername {
            get {
                return ((string)(this["WebserviceAuthenticationUsername"]));
            }
            set {
                this["WebserviceAuthenticationUsername"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WebserviceAuthenticationPassword {
            get {
                return ((string)(this["WebserviceAuthenticationPassword"]));
            }
            set {
                this["WebserviceAuthenticationPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SHA256")]
        public string HashingAlgorithm {
            get {
                return ((string)(this["HashingAlgorithm"]));
            }
            set {
                this["HashingAlgorithm"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%Appdata%\\SELLEVIA\\TOSCA TestSuite\\7.0.0\\ToscaCI\\result.xml")]
        public string PathToResultFile {
            get {
                return ((string)(this["PathToResultFile"]));
            }
            set {
                this["PathToResultFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ConsiderExecutionResult {
            get {
                return ((bool)(this["ConsiderExecutionResult"]));
            }
            set {
                this["ConsiderExecutionResult"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("junit")]
        public string ResultType {
            get {
                return ((string)(this["ResultType"]));
            }
            set {
                this["ResultType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("36000000")]
        public int CiClientTimeout {
            get {
                return ((int)(this["CiClientTimeout"]));
            }
            set {
                this["CiClientTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportIntermediateResults {
            get {
                return ((bool)(this["ReportIntermediateResults"]));
            }
            set {
                this["ReportIntermediateResults"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60000")]
        public int PollingInterval {
            get {
                return ((int)(this["PollingInterval"]));
            }
            set {
                this["PollingInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:5006")]
        public string AOServiceEndpoint {
            get {
                return ((string)(this["AOServiceEndpoint"]));
            }
            set {
                this["AOServiceEndpoint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public string EnableWorkspacelessExecution {
            get {
                return ((string)(this["EnableWorkspacelessExecution"]));
            }
            set {
                this["EnableWorkspacelessExecution"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:5002")]
        public string DiscoveryServiceEndpoint {
            get {
                return ((string)(this["DiscoveryServiceEndpoint"]));
            }
            set {
                this["DiscoveryServiceEndpoint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WorkspaceRootName {
            get {
                return ((string)(this["WorkspaceRootName"]));
            }
            set {
                this["WorkspaceRootName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300000")]
        public int AOServiceRequestTimeout {
            get {
                return ((int)(this["AOServiceRequestTimeout"]));
            }
            set {
                this["AOServiceRequestTimeout"] = value;
            }
        }
    }
}
