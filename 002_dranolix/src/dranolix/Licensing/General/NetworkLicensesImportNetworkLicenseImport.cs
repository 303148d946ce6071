namespace dranolix.Licensing.General
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("xsd", "2.0.50727.3038"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(AnonymousType=true)]
    public class NetworkLicensesImportNetworkLicenseImport
    {
        private string appIdField;
        private string floatingLicenseCodeField;
        private string leasedLicenseCodeField;
        private string addressSignedField;
        private string customerDeploymentLicenseCodeField;

        [XmlAttribute]
        public string AppId
        {
            get
            {
                return this.appIdField;
            }
            set
            {
                this.appIdField = value;
            }
        }

        [XmlAttribute]
        public string FloatingLicenseCode
        {
            get
            {
                return this.floatingLicenseCodeField;
            }
            set
            {
                this.floatingLicenseCodeField = value;
            }
        }

        [XmlAttribute]
        public string LeasedLicenseCode
        {
            get
            {
                return this.leasedLicenseCodeField;
            }
            set
            {
                this.leasedLicenseCodeField = value;
            }
        }

        [XmlAttribute]
        public string addressSigned
        {
            get
            {
                return this.addressSignedField;
            }
            set
            {
                this.addressSignedField = value;
            }
        }

        [XmlAttribute]
        public string customerDeploymentLicenseCode
        {
            get
            {
                return this.customerDeploymentLicenseCodeField;
            }
            set
            {
                this.customerDeploymentLicenseCodeField = value;
            }
        }
    }
}
