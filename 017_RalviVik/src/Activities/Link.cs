using System;
using System.Xml.Serialization;

namespace RalviVik.Activities
{
    [Serializable]
    public class Link
    {
        /// <summary>
        /// A link id is the source id and exit name joined by "+".
        /// </summary>
        const string _formatKeyConnection = "{0}+{1}";

        Guid _sourceId;
        string _pathId;
        // Holds the name of the used exit
        string _pathName;

        /// <summary>
        /// Creates the id of the link
        /// </summary>
        /// <param name="sourceId">The source for the link</param>
        /// <param name="pathName">The exit of the source</param>
        /// <returns>The created id</returns>
        public static string CreateID(Guid sourceId, string pathName)
        {
            // An exit named after the source id itself maps to an empty name, so a default exit
            // gets the id "guid+".
            return String.Format(_formatKeyConnection, sourceId, (pathName == sourceId.ToString()) ? "" : pathName);
        }
        /// <summary>
        /// Gets the ID of the link.
        /// </summary>
        /// <returns>
        /// The ID.
        /// </returns>
        public string ID
        {
            get
            {
                // Built from the constructor's path id rather than ExitName, so setting ExitName
                // does not change ID.
                return CreateID(_sourceId, _pathId);
            }
        }


        /// <summary>
        /// p is the exit name or the source id, as CreateID expects.
        /// </summary>
        public Link(Guid sourceId, string p)
        {
            _sourceId = sourceId;
            _pathId = p;
        }

        /// <summary>
        /// Creates a default <see cref="Link"/> instance.
        /// </summary>
        public Link()
        {
        }

        /// <summary>
        /// Gets or sets the color of the link.
        /// </summary>
        /// <returns>
        /// The color of the link.
        /// </returns>
        public string Color { get; set; }
        /// <summary>
        /// Gets or sets the DestinationActivityId.
        /// </summary>
        /// <returns>
        /// The DestinationActivityId if this Connection represents a LineConnection; otherwise, returns still Guid.Empty.
        /// </returns>
        public Guid DestActivityId { get; set; }

        public bool IsLabelVisible { get; set; }

        /// <summary>
        /// Gets or sets the ExitName.
        /// </summary>
        /// <returns>
        /// The ExitName.
        /// </returns>
        public string ExitName
        {
            get { return _pathName; }
            set { _pathName = value; }
        }

        /// <summary>
        /// Gets or sets the SourceActivityId .
        /// </summary>
        /// <returns>
        /// The SourceActivityId .
        /// </returns>
        public Guid SourceActivityId
        {
            get { return _sourceId; }
            set { _sourceId = value; }
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <returns>
        /// The Id of connection's output
        /// </returns>
        public Guid OutputId { get; set; }

        /// <summary>
        /// Indicates whether the link is a result of a timeout or not
        /// </summary>
        public bool IsTimeout { get; set; }


    }
}
