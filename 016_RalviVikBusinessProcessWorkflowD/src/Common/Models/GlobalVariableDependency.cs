namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Models
{
    /// <summary>
    /// Represents a global variable dependecy with information of an activity name, 
    /// the type of the activity and a description of the variable.
    /// </summary>
    public class GlobalVariableDependency
    {
        /// <summary>
        /// Gets or sets the name of the activity.
        /// </summary>
        /// <value>
        /// The name of the activity.
        /// </value>
        public string ActivityName { get; set; }

        /// <summary>
        /// Gets or sets the type of the activity.
        /// </summary>
        /// <value>
        /// The type of the activity.
        /// </value>
        public string ActivityType { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

    }
}
