namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Enums
{
    /// <summary>
    /// Designer mode: normal designer mode and debugger mode
    /// </summary>
    public enum WorkflowViewMode
    {
        /// <summary>
        /// DesignMode is 0, so it is the default value of this type.
        /// </summary>
        DesignMode,  // Build mode 
        DebugMode   // Debug mode
    }
}
