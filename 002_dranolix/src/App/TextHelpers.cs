using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal static class TextHelpers
    {
        internal const string Separator = "|";

        /// <summary>
        /// Escapes the backslash and the separator, so a value never ends a field early.
        /// </summary>
        internal static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace(Separator, "\\" + Separator);
        }
    }

    internal static class TextMeasurer
    {
        internal static Size MeasureText(IntPtr handle, Font font, string text)
        {
            return TextRenderer.MeasureText(text, font);
        }
    }
}
