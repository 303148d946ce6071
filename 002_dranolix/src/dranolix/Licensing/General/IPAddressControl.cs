using System.Windows.Forms;

namespace dranolix.Licensing.General
{
    /// <summary>
    /// The text box of an IP address.
    /// </summary>
    public class IPAddressControl : TextBox
    {
        public bool AllowInternalTab { get; set; }

        public bool AutoHeight { get; set; }
    }
}
