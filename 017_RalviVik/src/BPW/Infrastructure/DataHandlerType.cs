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
        // Names the designer (016) uses: the same kinds under its names (same values), and Auto, its
        // source not chosen yet.
        Auto,
        Constant = FixedValue,
        Database = ExternalData,
        ExternalFileCabinet = FileCabinet,
        FileCabinetData = FileCabinet,
        FileCabinetField = FileCabinet,
        FileCabinetMetadata = DocumentIndexEntry,
        FormFieldValue = FormField
    }
}
