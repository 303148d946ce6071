/*
 * Turns a document name into a file path and opens that file with the system's associated
 * application. The name is first appended to a prefix from StringTable, then looked up beside the
 * running assembly; the first existing file wins.
 */
namespace App
{
    internal class DocumentLauncher
    {
        const string DefaultDocumentName = "Licensing.pdf";
        public DocumentLauncher()
        {}
        internal static string DefaultDocument
        {
            get { return StringTable.Get(33446); }
        }
        public static string FindDocumentPath(string documentName)
        {
            // Plain concatenation adds no separator, so the table string must supply its own
            // trailing one.
            string path = StringTable.Get(5067) +
                documentName;
            if (System.IO.File.Exists(path))
            {
                return path;
            }
            path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), documentName);
            if (System.IO.File.Exists(path))
            {
                return path;
            }
            // An empty string means not found, which OpenDocument checks for.
            return "";
        }
        public static void OpenDocument(string documentName = "")
        {
            // An empty or omitted name falls back to the name from StringTable.
            if (documentName == "")
            {
                documentName = DefaultDocument;
            }
            string path = FindDocumentPath(documentName);
            if (path == "")
            {
                return;
            }
            using System.Diagnostics.Process process = new System.Diagnostics.Process();
            // Shell execution lets the operating system pick the handler for the file type.
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.FileName = path;
            process.Start();
        }
    }
}
