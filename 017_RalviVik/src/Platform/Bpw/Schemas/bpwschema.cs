namespace RalviVik.Platform.Bpw.Schemas {
    using System.Xml.Serialization;
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw", IsNullable=false)]
    public enum DataType {
        
        /// <remarks/>
        Text,
        
        /// <remarks/>
        Numeric,
        
        /// <remarks/>
        Date,
        
        /// <remarks/>
        UserOfGroup,
        
        /// <remarks/>
        Role,
        
        /// <remarks/>
        SubstitutionRule,
        
        /// <remarks/>
        Password,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw", IsNullable=false)]
    public enum ActivityType {
        
        /// <remarks/>
        StartNode,
        
        /// <remarks/>
        EndNode,
        
        /// <remarks/>
        GeneralTask,
        
        /// <remarks/>
        ParallelTask,
        
        /// <remarks/>
        AssignTo,
        
        /// <remarks/>
        SendEmail,
        
        /// <remarks/>
        IfElse,
        
        /// <remarks/>
        AssignData,
        
        /// <remarks/>
        ExternalCode,
        
        /// <remarks/>
        UserCredentials,
        
        /// <remarks/>
        None,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw", IsNullable=false)]
    public enum TaskState {
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        Overdue,
        
        /// <remarks/>
        Expire,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw", IsNullable=false)]
    public enum ActionType {
        
        /// <remarks/>
        StopWorkflowTask,
        
        /// <remarks/>
        Inquiry,
        
        /// <remarks/>
        ReAssign,
        
        /// <remarks/>
        Refresh,
        
        /// <remarks/>
        Timeout,
        
        /// <remarks/>
        Decision,
        
        /// <remarks/>
        Start,
        
        /// <remarks/>
        End,
        
        /// <remarks/>
        NotSet,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw", IsNullable=false)]
    public enum TaskType {
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        Inquiry,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.example/schema/public/services/platform/bpw", IsNullable=false)]
    public enum RoleType {
        
        /// <remarks/>
        Designer,
        
        /// <remarks/>
        Controller,
        
        /// <remarks/>
        CommonUser,
    }
}
