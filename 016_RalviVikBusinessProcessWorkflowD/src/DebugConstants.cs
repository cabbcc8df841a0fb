using System;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Helper class providing constants for use in debug mode
    /// </summary>
    public static class DebugConstants
    {

        /// <summary>
        /// Fixed document id used for every debug run.
        /// </summary>
        public const long DocumentId = 1L;

        /// <summary>
        /// Name of the document in debug mode
        /// </summary>
        public static string DocumentName = WfDesignerLanguages.DWBPW_DEBUG_CONST_TestDocument;

        /// <summary>
        /// Type of the document
        /// </summary>
        public static string DocumentType = WfDesignerLanguages.DWBPW_DEBUG_CONST_TestDebugType;

        /// <summary>
        /// Id of the file cabinet
        /// </summary>
        public static Guid FileCabinetId = new Guid();

        /// <summary>
        /// User name in debug mode
        /// </summary>
        public static string UserName =
            WfDesignerLanguages.DWBPW_DEBUG_CONST_DebugUser;

        /// <summary>
        /// User password in debug mode
        /// </summary>
        public static string UserPassword = WfDesignerLanguages.DWBPW_DEBUG_CONST_DebugPassword;

        /// <summary>
        /// The organization is the text form of the empty Guid, so debug runs carry no real
        /// organization.
        /// </summary>
        public static string Organization = Guid.Empty.ToString();

    }
}
