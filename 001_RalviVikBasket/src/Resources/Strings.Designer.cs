namespace RalviVik.Basket.Resources {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalviVik.Basket.Resources.Strings", typeof(Strings).Assembly);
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
        ///   Looks up a localized string similar to Access to file &quot;{0}&quot; denied..
        /// </summary>
        internal static string DW5Basket_AccessToFileDenied {
            get {
                return ResourceManager.GetString("DW5Basket_AccessToFileDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basket directory &quot;{0}&quot; not found..
        /// </summary>
        internal static string DW5Basket_BasketDirectoryNotFoundException {
            get {
                return ResourceManager.GetString("DW5Basket_BasketDirectoryNotFoundException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copying the document failed..
        /// </summary>
        internal static string DW5Basket_CopyFailed {
            get {
                return ResourceManager.GetString("DW5Basket_CopyFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document has no sections..
        /// </summary>
        internal static string DW5Basket_Document_DocumentHasNoSectionsException {
            get {
                return ResourceManager.GetString("DW5Basket_Document_DocumentHasNoSectionsException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section header and content file are in different baskets (&quot;{0}&quot; and &quot;{1}&quot;)..
        /// </summary>
        internal static string DW5Basket_Document_DocumentSectionAndContentInDifferentBaskets {
            get {
                return ResourceManager.GetString("DW5Basket_Document_DocumentSectionAndContentInDifferentBaskets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document&apos;s files are not old enough yet..
        /// </summary>
        internal static string DW5Basket_Document_FileNotMatureException {
            get {
                return ResourceManager.GetString("DW5Basket_Document_FileNotMatureException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More than one content file found for section header &quot;{0}&quot;..
        /// </summary>
        internal static string DW5Basket_Document_MoreThanOneContentFileFoundException {
            get {
                return ResourceManager.GetString("DW5Basket_Document_MoreThanOneContentFileFoundException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No content file found for section header &quot;{0}&quot;..
        /// </summary>
        internal static string DW5Basket_Document_NoContentFileFoundException {
            get {
                return ResourceManager.GetString("DW5Basket_Document_NoContentFileFoundException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section header file &quot;{0}&quot; does not exist..
        /// </summary>
        internal static string DW5Basket_Document_SectionHeaderFileDoesNotExistException {
            get {
                return ResourceManager.GetString("DW5Basket_Document_SectionHeaderFileDoesNotExistException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid section content file name &quot;{0}&quot;..
        /// </summary>
        internal static string DW5Basket_InvalidSectionContentFilenameFormatException {
            get {
                return ResourceManager.GetString("DW5Basket_InvalidSectionContentFilenameFormatException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid section header file name &quot;{0}&quot;..
        /// </summary>
        internal static string DW5Basket_InvalidSectionHeaderFilenameFormatException {
            get {
                return ResourceManager.GetString("DW5Basket_InvalidSectionHeaderFilenameFormatException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moving the document failed..
        /// </summary>
        internal static string DW5Basket_MoveFailed {
            get {
                return ResourceManager.GetString("DW5Basket_MoveFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directory &quot;{0}&quot; is not a DW5 basket..
        /// </summary>
        internal static string DW5Basket_NotADW5BasketException {
            get {
                return ResourceManager.GetString("DW5Basket_NotADW5BasketException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to remove file &quot;{0}&quot;: {1}.
        /// </summary>
        internal static string DW5Basket_UnableToRemoveFile {
            get {
                return ResourceManager.GetString("DW5Basket_UnableToRemoveFile", resourceCulture);
            }
        }
    }
}
