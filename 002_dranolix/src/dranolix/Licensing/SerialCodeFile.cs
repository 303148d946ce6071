/*
 * Keeps one product's serial code in an XML file named serialCode.xml, inside a per-product folder
 * under the common application data folder. Load builds the object from that file and falls back
 * to an empty serial. It records the product id so that a later Save writes back to the same path.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace dranolix.Licensing
{
    /// <summary>
    /// The online serial of one product, kept beside that product's LicSrvcUrl settings.
    /// </summary>
    [XmlRoot("serial", Namespace = "")]
    public class SerialCodeFile
    {
        /// <summary>
        /// Set by Load and used by Save to build the path; XmlSerializer skips it, as it is neither
        /// public nor attributed.
        /// </summary>
        private string appId;

        [XmlAttribute("code")]
        public string SerialCode { get; set; } = "";

        /// <summary>
        /// A missing or unreadable file gives an empty serial.
        /// </summary>
        public static SerialCodeFile Load(string appId)
        {
            SerialCodeFile file = new SerialCodeFile();
            if (File.Exists(FileName(appId)))
            {
                using (Stream stream = File.OpenRead(FileName(appId)))
                {
                    try
                    {
                        // XmlSerializer reports malformed content as InvalidOperationException;
                        // catching it keeps the empty-serial object made above.
                        file = (SerialCodeFile)new XmlSerializer(typeof(SerialCodeFile)).Deserialize(stream);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
            file.appId = appId;
            return file;
        }

        public void Save()
        {
            using (Stream stream = File.Create(FileName(appId)))
            {
                new XmlSerializer(GetType()).Serialize(stream, this);
            }
        }

        private static string FileName(string appId)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                General.Resources.CompanyName, General.Resources.ProgramName, appId);
            // Runs on reads as well, so the folder is in place before File.Create in Save.
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "serialCode.xml");
        }
    }
}
