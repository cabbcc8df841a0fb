namespace RalviVik.UploadService.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>RalviVik.UploadService.DirectoryDocumentSourcePlugin, RalviVik.UploadService</string>
  <string>RalviVik.UploadService.DW5BasketDocumentSourcePlugin, RalviVik.UploadService</string>
  <string>RalviVik.UploadService.HPOXPdDocumentSourcePlugin, RalviVik.UploadService</string>
  <string>RalviVik.UploadService.KyoceraPanelPlusDocumentSourcePlugin, RalviVik.UploadService</string>
  <string>RalviVik.UploadService.RicohGSNXDocumentSourcePlugin, RalviVik.UploadService</string>
  <string>RalviVik.UploadService.eCopyDocumentSourcePlugin, RalviVik.UploadService</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection Plugins {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Plugins"]));
            }
        }
    }
}
