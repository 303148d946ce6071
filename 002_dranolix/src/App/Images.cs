using System.Drawing;

namespace App
{
    internal static class Images
    {
        /// <summary>
        /// The copy button's art is missing from this repository: a blank placeholder stands in.
        /// </summary>
        internal static Bitmap CopySmallPng
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
