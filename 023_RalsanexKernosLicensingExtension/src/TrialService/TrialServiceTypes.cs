namespace Ralsanex.Kernos.Licensing.Extensions.TrialService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://ws.dorlerex.com/trial")]
    public class Credentials 
    {
        private string userNameField;

        private string passwordField;

        public string UserName 
        {
            get 
            {
                return this.userNameField;
            }
            set 
            {
                this.userNameField = value;
            }
        }
        
        public string Password 
        {
            get 
            {
                return this.passwordField;
            }
            set 
            {
                this.passwordField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://ws.dorlerex.com/trial")]
    public class LicensingDocument 
    {
        private string dataField;

        private string documentTypeField;

        private int licensingSystemVersionField;

        private string[] signaturesField;

        public string Data 
        {
            get 
            {
                return this.dataField;
            }
            set 
            {
                this.dataField = value;
            }
        }
        
        public string DocumentType 
        {
            get 
            {
                return this.documentTypeField;
            }
            set 
            {
                this.documentTypeField = value;
            }
        }
        
        public int LicensingSystemVersion 
        {
            get 
            {
                return this.licensingSystemVersionField;
            }
            set 
            {
                this.licensingSystemVersionField = value;
            }
        }
        
        public string[] Signatures 
        {
            get 
            {
                return this.signaturesField;
            }
            set 
            {
                this.signaturesField = value;
            }
        }

        public Ralsanex.Kernos.Licensing.Data.LicensingDocument ToLocalObject()
        {
            var result = new Ralsanex.Kernos.Licensing.Data.LicensingDocument();
            result.Data = this.Data;
            result.DocumentType = this.DocumentType;
            result.LicensingSystemVersion = this.LicensingSystemVersion;
            result.Signatures = this.Signatures;
            return result;
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://ws.dorlerex.com/trial")]
    public class TargetIdentification 
    {
        private string targetIdentifierField;

        private string targetModelField;

        public string TargetIdentifier 
        {
            get 
            {
                return this.targetIdentifierField;
            }
            set 
            {
                this.targetIdentifierField = value;
            }
        }
        
        public string TargetModel 
        {
            get 
            {
                return this.targetModelField;
            }
            set 
            {
                this.targetModelField = value;
            }
        }

        public static TargetIdentification FromLocalObject(PlatformDetection.TargetIdentification localObject)
        {
            var result = new TargetIdentification
            {
                TargetIdentifier = localObject.TargetIdentifier,
                TargetModel = localObject.TargetModel
            };
            return result;
        }
    }
}
