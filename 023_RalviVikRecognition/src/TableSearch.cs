/*
 * Carries the request for FindTable: a file handle, a table definition, and optional zone and
 * anchor settings. The settings cover the first and last page, plus separate first and last
 * anchors for the other pages. Each zone and anchor setting appears twice, once as a ...Def type
 * and once as a concrete TableZone or Anchor from the jobs config namespace. This class only
 * carries these values and checks none of them.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using RalviVik.Jobs.Config;

namespace RalviVik.Recognition
{
    [DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
    public class TableSearch
    {
        [DataMember]
        public Guid FileHandle { get; set; }

        [DataMember]
        public TableDef TableDef { get; set; }

        [DataMember]
        public TableZoneDef FirstPageTableZoneDef { get; set; }

        [DataMember]
        public TableZoneDef LastPageTableZoneDef { get; set; }

        /// <summary>
        /// The type is fully qualified because this namespace also defines a TableZone, a Zone with
        /// column definitions. This property uses the config type.
        /// </summary>
        [DataMember]
        public RalviVik.Jobs.Config.TableZone FirstPageTableZone { get; set; }

        [DataMember]
        public RalviVik.Jobs.Config.TableZone LastPageTableZone { get; set; }

        [DataMember]
        public AnchorDef FirstAnchorDef { get; set; }

        [DataMember]
        public AnchorDef LastAnchorDef { get; set; }

        [DataMember]
        public AnchorDef FirstOnOtherPagesAnchorDef { get; set; }

        [DataMember]
        public AnchorDef LastOnOtherPagesAnchorDef { get; set; }

        [DataMember]
        public Anchor FirstAnchor { get; set; }

        [DataMember]
        public Anchor LastAnchor { get; set; }

        [DataMember]
        public Anchor FirstOnOtherPagesAnchor { get; set; }

        [DataMember]
        public Anchor LastOnOtherPagesAnchor { get; set; }
    }
}
