using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RalviVik.UploadService
{
    /// <summary>
    /// Metadata of a document. Use RalviVik.Gapi.Document.IUnfiledDocument.UpdateFields()
    /// to set the document metadata.
    /// </summary>
    public class DocumentMetadata
    {
        /// <summary>
        /// Fields is kept as given, not copied, so later changes to the list show through.
        /// </summary>
        public DocumentMetadata(string documentName, FieldList fields)
        {
            DocumentName = documentName;
            Fields = fields;
        }


        /// <summary>
        /// In general, this is the filename for file system sourced documents, etc.
        /// </summary>
        public string DocumentName { get; private set; }
		
		
		
        public FieldList Fields { get; private set; }
		
		
		
        /// <summary>
        /// Simple implementation of IDictionary&lt;string, object&gt; so that we don't give away our
        /// internal dictionary implementation.
        /// </summary>
        [Serializable]
        public class FieldList : Dictionary<string, object>
        {
            public FieldList() { }
            public FieldList(int capacity) : base(capacity) { }
            public FieldList(IEqualityComparer<string> comparer) : base(comparer) { }
            public FieldList(int capacity, IEqualityComparer<string> comparer) : base(capacity, comparer) { }
            public FieldList(IDictionary<string, object> dictionary) : base(dictionary) { }
            public FieldList(IDictionary<string, object> dictionary, IEqualityComparer<string> comparer) : base(dictionary, comparer) { }
            /// <summary>
            /// Needed for binary deserialization, since Dictionary stores its content through
            /// SerializationInfo.
            /// </summary>
            protected FieldList(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }
    }
}
