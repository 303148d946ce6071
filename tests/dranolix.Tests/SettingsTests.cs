/*
 * Checks the product registry lookups and the per-product service address settings, including how
 * unknown products and a damaged settings file are handled.
 */
using System;
using System.IO;
using App;
using dranolix.Licensing.General;
using Xunit;

namespace dranolix.Licensing.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ProductLookups()
        {
            // An LMA id can map to another product (S18540 gives S19184) or to itself (S20490).
            // Unknown names give "" or null, never an exception.
            Assert.Equal("S19184", ProductRegistry.GetLmaId("S18540"));
            Assert.Equal("S20490", ProductRegistry.GetLmaId("S20490"));
            Assert.Equal("S19195", ProductRegistry.GetAppIdByName("S19228"));
            Assert.Equal("", ProductRegistry.GetLmaId("unknown"));
            Assert.Equal("", ProductRegistry.GetAppIdByName("unknown"));
            Assert.Equal("", ProductRegistry.GetValidationKey("unknown"));
            Assert.Null(ProductRegistry.FindProduct("unknown"));
        }

        [Fact]
        public void ServiceAddressesSaveLoadAndSurviveACorruptFile()
        {
            string appId = "SettingsTest";
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DRANOLIX", "Licensing", appId, "appSettings.xml");
            // Deleting the file makes Load start from defaults.
            File.Delete(file);
            // The default internet address is built from CryptoLicenseEx.XPATH and XHASH on port
            // 7457.
            string internet = string.Format("http://{0}.{1}:7457/liccontrol/Service.svc", CryptoLicenseEx.XPATH, CryptoLicenseEx.XHASH);
            LicSrvcUrl urls = LicSrvcUrl.Load(appId);
            Assert.Equal(internet, urls.InternetURL);
            Assert.Equal("", urls.NetworkURL);

            urls.NetworkURL = "http://127.0.0.1:7466/liccontrol/Service.svc";
            urls.InternetURL = "http://elsewhere";
            urls.Save();
            LicSrvcUrl loaded = LicSrvcUrl.Load(appId);
            Assert.Equal("http://127.0.0.1:7466/liccontrol/Service.svc", loaded.NetworkURL);
            // The network address survives Save and Load, but the internet address comes back as
            // the default, so the change to it is not carried through.
            Assert.Equal(internet, loaded.InternetURL);

            // A truncated XML file makes Load fall back to an empty network address and delete the
            // file.
            File.WriteAllText(file, "<settings");
            Assert.Equal("", LicSrvcUrl.Load(appId).NetworkURL);
            Assert.False(File.Exists(file));
        }
    }
}
