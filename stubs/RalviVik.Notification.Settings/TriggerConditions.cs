// Stand-in for the trigger conditions of the maker's notification settings (RalviVik.Notification.Settings),
// which can't be had: the field conditions on the document before and after the change that starts a
// workflow, combined with All (and) or Any (or). Plain serializable classes,
// as the designer builds them from its condition rows (TriggerConditionBinder).
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RalviVik.Notification.Settings
{
	/// <summary>How the conditions of a filter are combined: all must hold, or any.</summary>
	public enum SimpleFilterCombine
	{
		All,
		Any
	}

	[Serializable]
	public class SimpleFilter
	{
		public SimpleFilterCombine Combine { get; set; }

		[XmlElement(typeof(Equal)), XmlElement(typeof(NotEqual)), XmlElement(typeof(More)), XmlElement(typeof(MoreOrEqual)),
		 XmlElement(typeof(Less)), XmlElement(typeof(LessOrEqual)), XmlElement(typeof(Contains)), XmlElement(typeof(Begins)),
		 XmlElement(typeof(Ends)), XmlElement(typeof(Empty)), XmlElement(typeof(NotEmpty)), XmlElement(typeof(Changed))]
		public List<FieldCondition> Items { get; set; }
	}

	/// <summary>The conditions on the document as it is after the change.</summary>
	[Serializable]
	public class DocumentChangeRuleAfterState
	{
		public SimpleFilter SimpleFilter { get; set; }
	}

	/// <summary>The conditions on the document as it was before the change.</summary>
	[Serializable]
	public class DocumentChangeRuleBeforeState
	{
		public SimpleFilter SimpleFilter { get; set; }
	}

	/// <summary>A condition on one document field, named by its database name.</summary>
	[Serializable]
	public abstract class FieldCondition
	{
		[XmlAttribute]
		public string Name { get; set; }
	}

	/// <summary>A condition that compares the field with a value.</summary>
	[Serializable]
	public abstract class FieldValueCondition : FieldCondition
	{
		[XmlAttribute]
		public string Value { get; set; }
	}

	[Serializable] public class Equal : FieldValueCondition { }
	[Serializable] public class NotEqual : FieldValueCondition { }
	[Serializable] public class More : FieldValueCondition { }
	[Serializable] public class MoreOrEqual : FieldValueCondition { }
	[Serializable] public class Less : FieldValueCondition { }
	[Serializable] public class LessOrEqual : FieldValueCondition { }
	[Serializable] public class Contains : FieldValueCondition { }
	[Serializable] public class Begins : FieldValueCondition { }
	[Serializable] public class Ends : FieldValueCondition { }

	/// <summary>The field has no value.</summary>
	[Serializable] public class Empty : FieldCondition { }
	/// <summary>The field has a value.</summary>
	[Serializable] public class NotEmpty : FieldCondition { }
	/// <summary>The field's value was changed.</summary>
	[Serializable] public class Changed : FieldCondition { }
}
