namespace RalviVik.UploadService.Gui.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalviVik.UploadService.Gui.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name of the authentication server is missing..
        /// </summary>
        internal static string ConnectionConfigurationValidator_ErrorMessage_ASNameMissing {
            get {
                return ResourceManager.GetString("ConnectionConfigurationValidator_ErrorMessage_ASNameMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The port of the authentication server is invalid..
        /// </summary>
        internal static string ConnectionConfigurationValidator_ErrorMessage_InvalidASPort {
            get {
                return ResourceManager.GetString("ConnectionConfigurationValidator_ErrorMessage_InvalidASPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The organization is missing..
        /// </summary>
        internal static string ConnectionConfigurationValidator_ErrorMessage_OrganizationMissing {
            get {
                return ResourceManager.GetString("ConnectionConfigurationValidator_ErrorMessage_OrganizationMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The password is missing..
        /// </summary>
        internal static string ConnectionConfigurationValidator_ErrorMessage_PasswordMissing {
            get {
                return ResourceManager.GetString("ConnectionConfigurationValidator_ErrorMessage_PasswordMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The user name is missing..
        /// </summary>
        internal static string ConnectionConfigurationValidator_ErrorMessage_UsernameMissing {
            get {
                return ResourceManager.GetString("ConnectionConfigurationValidator_ErrorMessage_UsernameMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hour(s).
        /// </summary>
        internal static string Hour_s {
            get {
                return ResourceManager.GetString("Hour_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minute(s).
        /// </summary>
        internal static string Minute_s {
            get {
                return ResourceManager.GetString("Minute_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second(s).
        /// </summary>
        internal static string Second_s {
            get {
                return ResourceManager.GetString("Second_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected.
        /// </summary>
        internal static string ViewModel_Connected {
            get {
                return ResourceManager.GetString("ViewModel_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connecting ....
        /// </summary>
        internal static string ViewModel_Connecting {
            get {
                return ResourceManager.GetString("ViewModel_Connecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnecting ....
        /// </summary>
        internal static string ViewModel_Disconnecting {
            get {
                return ResourceManager.GetString("ViewModel_Disconnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not connected.
        /// </summary>
        internal static string ViewModel_NotConnected {
            get {
                return ResourceManager.GetString("ViewModel_NotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified.
        /// </summary>
        internal static string ViewModel_StatusModified {
            get {
                return ResourceManager.GetString("ViewModel_StatusModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (unknown destination).
        /// </summary>
        internal static string ViewModel_UnknownDestinationName {
            get {
                return ResourceManager.GetString("ViewModel_UnknownDestinationName", resourceCulture);
            }
        }
    }
}
