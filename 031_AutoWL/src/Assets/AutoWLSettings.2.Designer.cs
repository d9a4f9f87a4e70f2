namespace AutoWL.Assets {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.3.0.0")]
    internal sealed partial class AutoWLSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static AutoWLSettings defaultInstance = ((AutoWLSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AutoWLSettings())));
        
        public AutoWLSettings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static AutoWLSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int SelectedDeviceIndex {
            get {
                return ((int)(this["SelectedDeviceIndex"]));
            }
            set {
                this["SelectedDeviceIndex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("74")]
        public global::System.Windows.Media.Int32Collection ElementAtomicNumbers {
            get {
                return ((global::System.Windows.Media.Int32Collection)(this["ElementAtomicNumbers"]));
            }
            set {
                this["ElementAtomicNumbers"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Diffraction2 {
            get {
                return ((bool)(this["Diffraction2"]));
            }
            set {
                this["Diffraction2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Diffraction3 {
            get {
                return ((bool)(this["Diffraction3"]));
            }
            set {
                this["Diffraction3"] = value;
            }
        }
    }
}
