//------------------------------------------------------------------------------
// The program's user settings (Properties/Settings.settings), in the form the settings generator writes.
//------------------------------------------------------------------------------

namespace DrabeTia.Client.Properties {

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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Culture {
            get {
                return ((string)(this["Culture"]));
            }
            set {
                this["Culture"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MobileWebServiceURL {
            get {
                return ((string)(this["MobileWebServiceURL"]));
            }
            set {
                this["MobileWebServiceURL"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SpeechRecognitionCorrectionFont {
            get {
                return ((string)(this["SpeechRecognitionCorrectionFont"]));
            }
            set {
                this["SpeechRecognitionCorrectionFont"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int SpeechRecognitionCorrectionFontSize {
            get {
                return ((int)(this["SpeechRecognitionCorrectionFontSize"]));
            }
            set {
                this["SpeechRecognitionCorrectionFontSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SpeechRecognitionCorrectionHighlightBackground {
            get {
                return ((string)(this["SpeechRecognitionCorrectionHighlightBackground"]));
            }
            set {
                this["SpeechRecognitionCorrectionHighlightBackground"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SpeechRecognitionCorrectionHighlightForeground {
            get {
                return ((string)(this["SpeechRecognitionCorrectionHighlightForeground"]));
            }
            set {
                this["SpeechRecognitionCorrectionHighlightForeground"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SpeechRecognitionCorrectionHighlighting {
            get {
                return ((bool)(this["SpeechRecognitionCorrectionHighlighting"]));
            }
            set {
                this["SpeechRecognitionCorrectionHighlighting"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SpeechRecognitionCorrectionSyncAudio {
            get {
                return ((bool)(this["SpeechRecognitionCorrectionSyncAudio"]));
            }
            set {
                this["SpeechRecognitionCorrectionSyncAudio"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SpellAutoCheck {
            get {
                return ((bool)(this["SpellAutoCheck"]));
            }
            set {
                this["SpellAutoCheck"] = value;
            }
        }
    }
}
