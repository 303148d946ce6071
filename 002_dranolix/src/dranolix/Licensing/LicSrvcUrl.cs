/*
 * Reads and writes the licensing service addresses as XML attributes of a "settings" element, in a
 * per-application file under the common application data folder. Load stores the application id in
 * shared static state, and every path is built from it, including the one Save writes to, so Load
 * must run before Save. A missing or unreadable file yields the built-in defaults. After a
 * successful read the Internet address is replaced by the default, so only the network address
 * actually comes from the file.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

using dranolix.Licensing.General;

namespace dranolix.Licensing
{
    [XmlRootAttribute("settings", Namespace="")]
    public class LicSrvcUrl
    {

        public LicSrvcUrl() { }

        /// <summary>
        /// This is static, so the last Load call decides the folder for every instance.
        /// </summary>
        private static string AppId { get; set; }

        public void Save()
        {
            using(System.IO.Stream stream = System.IO.File.Create(FullFileName))
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the serializer from
                // writing xsi and xsd declarations on the root element.
                ns.Add(string.Empty, string.Empty);
                XmlSerializer ser = new XmlSerializer(this.GetType());
                ser.Serialize(stream, this, ns);
            }
        }

        [XmlAttribute("addressInternet")]
        public string InternetURL { get; set; }

        [XmlAttribute("addressNetwork")]
        public string NetworkURL { get; set; }        

        public static LicSrvcUrl Load(String appId)
        {
            AppId = appId;
            if (!File.Exists(FullFileName)) return Default;


            using (Stream stream = File.OpenRead(FullFileName))
            {
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(LicSrvcUrl));
                    LicSrvcUrl lUrl = (LicSrvcUrl)ser.Deserialize(stream);
                    lUrl.InternetURL = Default.InternetURL;
                    return lUrl;
                }
                catch (InvalidOperationException)
                {
                    // The stream is closed first because its open read handle would otherwise
                    // block deleting the file, and the deletion means the next Load starts from
                    // defaults.
                    stream.Close();
                    File.Delete(FullFileName);
                    return Default;
                }
            }           
        }

        private static LicSrvcUrl Default
        {           
            get
            {
                // A new instance is built on each access, so callers can change the returned
                // object without affecting later defaults.
                LicSrvcUrl lUrl = new LicSrvcUrl();
                lUrl.InternetURL = string.Format("http://{0}.{1}:7457/liccontrol/Service.svc", CryptoLicenseEx.XPATH, CryptoLicenseEx.XHASH);
                lUrl.NetworkURL = "";
                return lUrl;
            }
        }

        private static string FullFileName
        {
            get
            {
                return Path.Combine(UserDir, "appSettings.xml");
            }
        }

        private static string UserDir
        {
            get
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                folder = Path.Combine(folder, General.Resources.CompanyName, General.Resources.ProgramName, AppId);
                // Reading any path creates this folder as a side effect, even when nothing is
                // written afterwards.
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                return folder;
            }
        }
    }
}
