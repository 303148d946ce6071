namespace dranolix.Licensing.General
{
    /// <summary>
    /// The licence state that NetLicenseForm reports; it starts as LicenseHandlerNotRan.
    /// </summary>
    public enum LicStatusMode
    {
        LicenseHandlerNotRan,
        Invalid,
        Unregistered,
        Evaluation,
        Manual,
        Online,
        Floating,
        Leased,
        Expired,
        Offline,
        RequiresActivation
    }

    /// <summary>
    /// The kind of licence code held.
    /// </summary>
    internal enum LicCodeMode
    {
        Invalid,
        Evaluation,
        Manual,
        Online,
        Floating,
        Leased
    }

    internal enum LimitOptions
    {
        None,
        VM
    }

    internal class LicenseControllerFactory
    {
        internal enum ResourceClassType
        {
            PhysicalNIC
        }
    }
}
