using System;
using System.Globalization;
using System.Text;

namespace App
{
    /// <summary>
    /// Network service addresses, the app id as the network service receives it, and manual
    /// activation codes.
    /// </summary>
    internal static class ActivationCodeDecoder
    {
        /// <summary>
        /// A dotted IPv4 address: four parts of one to three digits, each at most 255.
        /// </summary>
        internal static bool ValidateIPaddress(string ip)
        {
            string[] parts = (ip ?? "").Split('.');
            if (parts.Length != 4)
                return false;
            foreach (string part in parts)
            {
                int value;
                if (part.Length > 3 || !int.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out value) || value > 255)
                    return false;
            }
            return true;
        }

        internal static bool ValidatePort(string port)
        {
            int value;
            return int.TryParse(port, NumberStyles.None, CultureInfo.InvariantCulture, out value) && value >= 1 && value <= 65535;
        }

        /// <summary>
        /// The network service address, the same shape as LicSrvcUrl's internet default.
        /// </summary>
        internal static string ConvertIpAndPortToUrl(string ip, string port)
        {
            return string.Format("http://{0}:{1}/liccontrol/Service.svc", ip, port);
        }

        internal static bool ConvertUrlToIpAndPort(string url, out string ip, out string port)
        {
            ip = "";
            port = "";
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.Scheme != Uri.UriSchemeHttp)
                return false;
            ip = uri.Host;
            port = uri.Port.ToString(CultureInfo.InvariantCulture);
            return true;
        }

        internal static string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// A manual activation code is the base64 text of the licence code, with, on a second line,
        /// the Windows install date the code is tied to, or no second line for a code tied to none.
        /// Text that is not base64 throws FormatException.
        /// </summary>
        internal static string DecodeActivationCode(string code, out string installDate)
        {
            string[] lines = Encoding.UTF8.GetString(Convert.FromBase64String(code.Trim())).Split('\n');
            installDate = lines.Length > 1 ? lines[1] : "";
            return lines[0];
        }
    }
}
