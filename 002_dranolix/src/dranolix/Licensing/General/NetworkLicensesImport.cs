namespace dranolix.Licensing.General
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [GeneratedCode("xsd", "2.0.50727.3038"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(AnonymousType=true), XmlRoot(Namespace="", IsNullable=false)]
    public class NetworkLicensesImport
    {
        private NetworkLicensesImportNetworkLicenseImport[] itemsField;

        [XmlElement("NetworkLicenseImport", Form=XmlSchemaForm.Unqualified)]
        public NetworkLicensesImportNetworkLicenseImport[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        public IEnumerator GetEnumerator()
        {
            for (int index = 0; index < this.itemsField.Length; index++)
            {
                yield return this.itemsField[index];
            }
        }
    }
}
