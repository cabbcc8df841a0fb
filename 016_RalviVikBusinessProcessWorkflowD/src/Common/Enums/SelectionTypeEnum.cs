namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Enums
{
    /// <summary>
    /// The activity's property which should be set
    /// </summary>
    public enum SelectionTypeEnum
    {
        /// <summary>
        /// Values are numbered from 0; inserting one shifts those after it.
        /// </summary>
        SubstitutionRule, //Set substitution rule
        User, //Set assigned user
        Role, //set role
        Variable //Set Outgoing variable
    }
}
