/*
 * Describes the result of ProcessRecognitionConfig: a file cabinet id, a dialog id and a list of
 * field values. Each FieldValue carries a Guid Id and is one of four subclasses told apart by the
 * type of Value: string, DateTime, double or list of strings. The KnownType attributes on the
 * abstract base let the serializer read and write these subclasses through List<FieldValue>.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace RalviVik.Recognition
{
	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class TargetFields
	{
		[DataMember]
		public Guid FileCabinetId { get; set; }

		[DataMember]
		public Guid DialogId { get; set; }

		[DataMember]
		public List<FieldValue> Values { get; set; }
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	[KnownType(typeof(TextFieldValue))]
	[KnownType(typeof(DateFieldValue))]
	[KnownType(typeof(NumericFieldValue))]
	[KnownType(typeof(TextListFieldValue))]
	public abstract class FieldValue
	{
		protected FieldValue() { }

		[DataMember]
		public Guid Id { get; set; }
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class TextFieldValue : FieldValue
	{
		[DataMember]
		public string Value { get; set; }
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class DateFieldValue : FieldValue
	{
		[DataMember]
		public DateTime Value { get; set; }
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class NumericFieldValue : FieldValue
	{
		[DataMember]
		public double Value { get; set; }
	}

	[DataContract(Namespace = @"http://dev.ralvivik.com/recognition")]
	public class TextListFieldValue : FieldValue
	{
		[DataMember]
		public List<string> Value { get; set; }
	}
}
