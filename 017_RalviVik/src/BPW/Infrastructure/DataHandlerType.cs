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
        FileCabinet,
        // Names the designer (016) uses for the same kinds of source.
        Auto,
        Constant,
        Database,
        ExternalFileCabinet,
        FileCabinetData,
        FileCabinetField,
        FileCabinetMetadata,
        FormFieldValue
    }
}
