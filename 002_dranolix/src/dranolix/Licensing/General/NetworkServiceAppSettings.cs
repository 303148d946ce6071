/*
 * Holds four string settings, stored as attributes of one namespace-free "settings" XML element,
 * and moves them to and from a file with XmlSerializer. SaveToFile writes the current instance and
 * overwrites any existing file. LoadFromFile reads an instance back and returns null when the file
 * is absent or cannot be deserialized. DefaultSettings supplies a fresh instance that callers can
 * fall back on.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Security;


namespace dranolix.Licensing.General
{
    #region XmlRoot

    /// <summary>
    /// The empty namespace makes the root element a plain settings element, which LoadFromFile
    /// requires when it reads the file back.
    /// </summary>
    [XmlRoot(Namespace = "", ElementName="settings")]
    public class NetworkServiceAppSettings
    {
        #region Private members

        private string _licenseServiceType;
        private string _protectedStorageFile;
        private string _addressSigned;
        private string _customerDeploymentLicenseCode;

        #endregion

        #region Properties

        /// <summary>
        /// As an XML attribute, a null value is left out of the saved file, and a missing attribute
        /// loads as null.
        /// </summary>
        [XmlAttribute("licenseServiceType")]
        public string licenseServiceType
        {
            get
            {
                return _licenseServiceType;
            }
            set
            {
                _licenseServiceType = value;
            }
        }

        [XmlAttribute("protectedStorageFile")]
        public string protectedStorageFile
        {
            get
            {
                return _protectedStorageFile;
            }
            set
            {
                _protectedStorageFile = value;
            }
        }

        [XmlAttribute("addressSigned")]
        public string addressSigned
        {
            get
            {
                return _addressSigned;
            }
            set
            {
                _addressSigned = value;
            }
        }

        [XmlAttribute("customerDeploymentLicenseCode")]
        public string customerDeploymentLicenseCode
        {
            get
            {
                return _customerDeploymentLicenseCode;
            }
            set
            {
                _customerDeploymentLicenseCode = value;
            }
        }


        #endregion

        #region Internal methods

        internal void SaveToFile(string strFilePath)
        {
            Stream objStream;
            // The file is created and truncated before serialization begins, so if Serialize
            // throws, the file keeps only what was written up to that point.
            objStream = File.Create(strFilePath);

            try
            {
                XmlSerializerNamespaces objNamespaces = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // its default xsi and xsd declarations to the root.
                objNamespaces.Add("", "");

                XmlSerializer objSerializer = new XmlSerializer(this.GetType());
                objSerializer.Serialize(objStream, this, objNamespaces);
            }
            finally
            {
                objStream.Close();
            }

        }

        internal static NetworkServiceAppSettings LoadFromFile(string strFilePath)
        {
            if (!File.Exists(strFilePath))
                return null;

            NetworkServiceAppSettings objInstance = new NetworkServiceAppSettings();
            using ( Stream fs = File.OpenRead(strFilePath) )
            {
                try
                {
                    XmlSerializer objSerializer = new XmlSerializer(
                                        typeof(NetworkServiceAppSettings));
                    // Malformed XML or a different root element makes Deserialize throw
                    // InvalidOperationException, which is turned into null just like a missing
                    // file; other exceptions, such as I/O errors, propagate.
                    objInstance = (NetworkServiceAppSettings)
                    objSerializer.Deserialize(fs);
                }
                catch (InvalidOperationException)
                {
                    fs.Close();
                    return null;
                }
            }
            return objInstance;
        }


        internal static NetworkServiceAppSettings DefaultSettings
        {
            get
            {
                // Each read builds a new instance, so a caller can change it without affecting
                // later reads. Empty strings, unlike nulls, are saved as empty attributes.
                NetworkServiceAppSettings objSettings = new 
                                                    NetworkServiceAppSettings();
                objSettings.licenseServiceType = 
                           LicenseControllerFactory.ResourceClassType.PhysicalNIC.ToString();
                objSettings.protectedStorageFile = "";
                objSettings.addressSigned = "";
                objSettings.customerDeploymentLicenseCode = "";
                return objSettings;
            }
        }

        #endregion
    }
    #endregion
}
