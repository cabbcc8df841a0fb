/*
 * Defines the data contracts that describe a document's extracted metadata as a tree. XmlMetadata
 * holds a root array of abstract Item entries, along with categories, namespaces, the XML text and
 * a document type id and description. An Item is either a leaf addressed by an XPath whose Content
 * is text, a DateTime or a double, or an ItemGroup whose own Items array nests further entries to
 * any depth. The arrays are typed with the abstract base, so the DataContractSerializer must learn
 * the concrete subclasses from KnownType attributes.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RalviVik.Recognition.Deprecated
{
	/// <summary>
	/// Every concrete Item subclass that can appear in Items needs to be named here. ItemGroup is
	/// included so that nested groups round-trip.
	/// </summary>
	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	[KnownType(typeof(RalviVik.Recognition.Deprecated.XmlNumericItem))]
	[KnownType(typeof(RalviVik.Recognition.Deprecated.XmlItem))]
    [KnownType(typeof(RalviVik.Recognition.Deprecated.ItemGroup))]
    [KnownType(typeof(XmlTextItem))]
    [KnownType(typeof(XmlDateItem))]
	public class XmlMetadata
	{
		[DataMember]
		public Guid ContainerHandle;
		/// <summary>
		/// contains an array of <see cref="Item" />[] array
		/// </summary>
		[DataMember]
		public RalviVik.Recognition.Deprecated.Item[] Items;
		/// <summary>
		/// contains an array of categories
		/// </summary>
		[DataMember]
		public string[] Categories;
		/// <summary>
		/// Xml document as string
		/// </summary>
		[DataMember]
		public string XmlDocument;
		[DataMember]
		public string[] Namespaces;
		[DataMember]
		public string DocumentTypeId;
		[DataMember]
		public string DocumentTypeDescription;
	}

	/// <summary>
	/// An empty abstract root, so that leaves and groups can share one array type. It carries no
	/// data members of its own.
	/// </summary>
	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	public abstract class Item
	{
	}
	/// <summary>
	/// Holds the fields shared by the typed leaves. Categories here is a single string, unlike the
	/// string array on XmlMetadata.
	/// </summary>
	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	public abstract class XmlItem : RalviVik.Recognition.Deprecated.Item
	{
		[DataMember]
		public string XPath;
		[DataMember]
		public string Description;
		[DataMember]
		public string Categories;
	};
	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	public class XmlTextItem : RalviVik.Recognition.Deprecated.XmlItem
	{
		[DataMember]
		public string Content;
	}
	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	public class XmlDateItem : RalviVik.Recognition.Deprecated.XmlItem
	{
		[DataMember]
		public DateTime Content;
	}
	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	public class XmlNumericItem : RalviVik.Recognition.Deprecated.XmlItem
	{
		[DataMember]
		public double Content;
	}

	/// <summary>
	/// Repeats the KnownType list so that the nested Items array accepts the same subclasses as the
	/// top-level one.
	/// </summary>
	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	[KnownType(typeof(RalviVik.Recognition.Deprecated.XmlNumericItem))]
    [KnownType(typeof(RalviVik.Recognition.Deprecated.XmlItem))]
    [KnownType(typeof(XmlTextItem))]
    [KnownType(typeof(RalviVik.Recognition.Deprecated.ItemGroup))]
    [KnownType(typeof(XmlDateItem))]
	public class ItemGroup : RalviVik.Recognition.Deprecated.Item
	{
		[DataMember]
		public string Name;
		[DataMember]
		public RalviVik.Recognition.Deprecated.Item[] Items;
		/// <summary>
		/// EmitDefaultValue = true writes GroupType even when it holds Element, which is the enum's
		/// zero value and the initializer's value.
		/// </summary>
		[DataMember(EmitDefaultValue = true)]
		public RalviVik.Recognition.Deprecated.ItemGroupType GroupType = ItemGroupType.Element;
	}

	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	public class ItemList : RalviVik.Recognition.Deprecated.ItemGroup
	{

	}

	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	public class TableColumns : RalviVik.Recognition.Deprecated.ItemGroup
	{ }

	/// <summary>
	/// Each member carries EnumMember without a Value, so the member names themselves are used as
	/// the serialized values.
	/// </summary>
	[DataContract(Namespace = "http://dev.ralvivik.com/recognition")]
	public enum ItemGroupType
	{
		[EnumMember]
		Element,
		[EnumMember]
		TableColumns,
		[EnumMember]
		TableRows
	}
}
