namespace RalviVik.BPW.Infrastructure
{
    public enum DataHandlerType
    {
        /// <summary>
        /// The kinds of source or target a data handler uses.
        /// </summary>
        None,
        FixedValue,
        FormField,
        SystemVariable,
        GlobalVariable,
        Expression,
        DocumentIndexEntry,
        ExternalData,
        FileCabinet
    }
}
