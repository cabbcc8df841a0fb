namespace RalviVik.BPW.Infrastructure {
    using System;

    /// <summary>
    /// Marks a property for the designer. Only one instance per property, and subclasses do not
    /// inherit it. Kind, RalviVikType and AdditionalParameter are stored as given, with no checks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class VariableKindAttribute : Attribute {
        VariableKind kind;
        object ralviVikType;

        object addParam;

        public VariableKindAttribute() { }

        public VariableKind Kind {
            get { return this.kind; }
            set { this.kind = value; }
        }

        public object RalviVikType {
            get { return this.ralviVikType; }
            set { this.ralviVikType = value; }
        }

        public object AdditionalParameter {
            get { return this.addParam; }
            set { this.addParam = value; }
        }

        public string DisplayName { get; set; }
    }
}
