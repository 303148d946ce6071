/*
 * Shared helpers for the dialog tests. They build NetLicenseForm for a product with its registered
 * validation key, or build it and open it the host's way. They also reach private fields and
 * methods by reflection. Parallel test runs are turned off for the whole assembly, because the
 * tests share the clipboard, the registry, files and static form state.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using App;
using dranolix.Licensing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dranolix.Licensing.Tests
{
    /// <summary>
    /// Builds the licence dialog as the example host does, and reaches its controls.
    /// </summary>
    static class Forms
    {
        internal const string Product = "S18540";

        internal static string LicenseFile(string appId)
        {
            // One folder per appId under the common application data folder, holding a file named
            // after the appId with a .lic extension.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DRANOLIX", "license", appId, appId + ".lic");
        }

        internal static NetLicenseForm Create(string appId = Product)
        {
            return new NetLicenseForm(appId, ProductRegistry.GetValidationKey(appId));
        }

        /// <summary>
        /// As the example host: the startup check, then the dialog shown.
        /// </summary>
        internal static NetLicenseForm Open(string appId = Product)
        {
            NetLicenseForm form = Create(appId);
            // CheckLicense runs before Show, the order the example host uses.
            form.CheckLicense();
            form.Show();
            return form;
        }

        internal static T Get<T>(object owner, string name)
        {
            // Looks up public and non-public instance fields by exact name; an unknown name yields
            // null from GetField and then a NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        internal static object Call(object owner, string name, params object[] args)
        {
            // Finds only non-public instance methods; anything thrown inside arrives wrapped in
            // TargetInvocationException.
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }
    }
}
