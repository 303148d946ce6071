namespace dranolix.Licensing.General
{
    /// <summary>
    /// Folder names under the common application data folder.
    /// </summary>
    internal static class Resources
    {
        internal const string CompanyName = "DRANOLIX";
        internal const string ProgramName = "Licensing";
    }
}
