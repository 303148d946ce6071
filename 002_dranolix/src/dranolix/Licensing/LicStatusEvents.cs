/*
 * Declares the handler and arguments that carry a LicStatusMode result, and a close callback
 * taking a failure flag.
 */
using System;

namespace dranolix.Licensing
{
    public delegate void LicStatusEventHandler(object sender, LicStatusEventArgs e);

    public class LicStatusEventArgs : EventArgs
    {
        public General.LicStatusMode Result { get; set; }
    }

    internal delegate void CloseActionDelegate(bool licFailure);
}
