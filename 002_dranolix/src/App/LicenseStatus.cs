using System;

namespace App
{
    /// <summary>
    /// Status of the licence code that CryptoLicenseEx holds; the failures are flags.
    /// </summary>
    [Flags]
    internal enum LicenseStatus
    {
        Valid = 0,
        ActivationFailed = 1,
        Expired = 2,
        EvaluationExpired = 4,
        EvaluationlTampered = 8,
        UsageDaysExceeded = 16,
        GenericFailure = 32,
        Deactivated = 64
    }

    internal enum ActivationResult
    {
        Success,
        ConnectionFailed,
        InvalidCode
    }

    /// <summary>
    /// What a licence object is used for; sent with each call to the licence service.
    /// </summary>
    internal enum ProductCodes
    {
        Default,
        Activation,
        LeasedLicense,
        Remote
    }

    internal enum StateKind
    {
        Active,
        Expired
    }

    internal class StatusEventArgs : EventArgs
    {
        internal StateKind State { get; set; }
    }

    /// <summary>
    /// Raised by CryptoLicenseEx when the code it holds is no longer in force.
    /// </summary>
    internal delegate void LicStatusChangeCallback(object sender, StatusEventArgs e);
}
