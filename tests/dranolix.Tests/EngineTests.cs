/*
 * Checks the licence engine beneath the dialogs: how CryptoLicenseEx treats codes that do not
 * verify, the trial check, the licence file's save, load and delete cycle, the IP address and port
 * rules and their URL round trip, activation-code decoding, the string cipher and key-pair
 * parsing. ReadableKey builds a validation key whose fields parse but that belongs to no product,
 * so a code that merely fails to verify can be told apart from a key that cannot be read. The
 * address, port and activation helpers are static and are called directly with literal inputs.
 */
using System;
using System.IO;
using System.Text;
using App;
using dranolix.Licensing.General;
using Xunit;

namespace dranolix.Licensing.Tests
{
    public class EngineTests
    {
        // A validation key that reads (header, exponent, modulus) but is no product's key.
        static string ReadableKey()
        {
            // A fixed non-zero fill gives a full 128-byte modulus that the parser can read back at
            // its whole length.
            byte[] modulus = new byte[128];
            for (int i = 0; i < modulus.Length; i++)
                modulus[i] = 0xC3;
            // Three header bytes left zero, then the three-byte exponent and the 128-byte modulus
            // with two more bytes each: 3 + 5 + 130 = 138 bytes.
            byte[] buffer = new byte[3 + 2 + 3 + 2 + 128];
            // WriteField returns the offset just past what it wrote, so the modulus follows the
            // exponent directly; bytes 1, 0, 1 make 65537, the usual RSA public exponent.
            int offset = LicenseKeyPair.WriteField(new byte[] { 1, 0, 1 }, buffer, 3);
            LicenseKeyPair.WriteField(modulus, buffer, offset);
            return Convert.ToBase64String(buffer);
        }

        static string Base64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// An empty string, a non-Base64 string, a single Base64 part, and that part followed by a
        /// dot and a short second part: none may give an AppID, an evaluation, a network licence or
        /// any status but GenericFailure.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("not a code")]
        [InlineData("QXBwSUQ9eA==")]
        [InlineData("QXBwSUQ9eA==.AAAA")]
        public void UnverifiedCodeIsInvalid(string code)
        {
            var license = new CryptoLicenseEx { ValidationKey = ReadableKey(), SerialCode = code };
            Assert.False(license.HasAppID());
            Assert.False(license.HasEvaluation());
            Assert.False(license.IsNetwork);
            Assert.Equal(LicenseStatus.GenericFailure, license.Status);
        }

        [Fact]
        public void NoCodeVerifiesAgainstAnUnreadableValidationKey()
        {
            // Two Base64 parts joined by a dot, the shape the codes here take; against the
            // product's registered validation key it still gives no AppID and a GenericFailure
            // status.
            string code = Base64("AppID=x\nEvalDays=30") + "." + Base64("signature");
            var license = new CryptoLicenseEx { ValidationKey = ProductRegistry.GetValidationKey(Forms.Product), SerialCode = code };
            Assert.False(license.HasAppID());
            Assert.Equal(LicenseStatus.GenericFailure, license.Status);
        }

        [Fact]
        public void TrialNeedsTheProductsTrialKey()
        {
            // Neither 0 nor 12345 passed to Crypto makes the product's trial check pass.
            Assert.False(new Crypto(0).CheckTrial(Forms.Product));
            Assert.False(new Crypto(12345).CheckTrial(Forms.Product));
        }

        [Fact]
        public void LoadSaveAndDeleteWorkOnTheLicenseFile()
        {
            string path = Path.GetTempFileName();
            // With StoreLicenseInFile set, Save writes SerialCode to PathToLicenseFile.
            var license = new CryptoLicenseEx { PathToLicenseFile = path, StoreLicenseInFile = true, SerialCode = "code-1" };
            Assert.True(license.Save());
            // After Destroy, Load reports false while SerialCode still reads code-1.
            license.Destroy();
            Assert.False(license.Load());
            Assert.Equal("code-1", license.SerialCode);
            // HasLicenseChanged is false while the file holds what was saved and turns true once
            // different text is written to it.
            Assert.False(license.HasLicenseChanged);
            File.WriteAllText(path, "code-2");
            Assert.True(license.HasLicenseChanged);
            // DeleteLicense reports success, and Load then fails again.
            Assert.True(license.DeleteLicense());
            Assert.False(license.Load());
        }

        /// <summary>
        /// Four dot-separated decimal parts from 0 to 255 are valid; a part of 256, only three
        /// parts, a letter, a minus sign or an empty string are not.
        /// </summary>
        [Theory]
        [InlineData("127.0.0.1", true)]
        [InlineData("255.255.255.256", false)]
        [InlineData("1.2.3", false)]
        [InlineData("1.2.3.x", false)]
        [InlineData("1.2.3.-4", false)]
        [InlineData("", false)]
        public void IpAddressRule(string ip, bool valid)
        {
            Assert.Equal(valid, ActivationCodeDecoder.ValidateIPaddress(ip));
        }

        /// <summary>
        /// Ports must be plain digits from 1 to 65535: 0, 65536 and a leading plus sign are
        /// refused.
        /// </summary>
        [Theory]
        [InlineData("65535", true)]
        [InlineData("0", false)]
        [InlineData("65536", false)]
        [InlineData("+80", false)]
        public void PortRule(string port, bool valid)
        {
            Assert.Equal(valid, ActivationCodeDecoder.ValidatePort(port));
        }

        [Fact]
        public void AddressRoundTrip()
        {
            string ip, port;
            // The two conversions undo each other for a valid pair; an empty URL returns false and
            // sets ip to empty.
            Assert.True(ActivationCodeDecoder.ConvertUrlToIpAndPort(ActivationCodeDecoder.ConvertIpAndPortToUrl("127.0.0.2", "7466"), out ip, out port));
            Assert.Equal("127.0.0.2", ip);
            Assert.Equal("7466", port);
            Assert.False(ActivationCodeDecoder.ConvertUrlToIpAndPort("", out ip, out port));
            Assert.Equal("", ip);
        }

        [Fact]
        public void ActivationCodeWithAndWithoutInstallDate()
        {
            string installDate;
            // The first line of the decoded text is the licence and an optional second line is the
            // install date; without that line installDate is empty, and input that is not Base64
            // throws FormatException.
            Assert.Equal("LICENSE", ActivationCodeDecoder.DecodeActivationCode(Base64("LICENSE\n1/2/1970 00:00:00"), out installDate));
            Assert.Equal("1/2/1970 00:00:00", installDate);
            Assert.Equal("LICENSE", ActivationCodeDecoder.DecodeActivationCode(Base64("LICENSE"), out installDate));
            Assert.Equal("", installDate);
            Assert.Throws<FormatException>(() => ActivationCodeDecoder.DecodeActivationCode("not base64!", out installDate));
        }

        [Fact]
        public void CipherRoundTripAndWrongPassphrase()
        {
            // Encrypting changes the text, and the same passphrase restores it exactly.
            string secret = new StringCipher("one").Encrypt("licence text");
            Assert.NotEqual("licence text", secret);
            Assert.Equal("licence text", new StringCipher("one").Decrypt(secret));
            // A wrong passphrase ends in the cipher's own error, and the files are closed.
            string failure = StringTable.GetString(1735);
            Assert.Equal(failure, Assert.ThrowsAny<Exception>(() => new StringCipher("two").Decrypt(secret)).Message);
            string plain = Path.GetTempFileName(), encrypted = plain + ".enc", decrypted = plain + ".dec";
            File.WriteAllText(plain, "licence text");
            new StringCipher("one").EncryptFile(plain, encrypted);
            Assert.Equal(failure, Assert.ThrowsAny<Exception>(() => new StringCipher("two").DecryptFile(encrypted, decrypted)).Message);
            // Opening the output with FileShare.None throws if DecryptFile left a handle open, so
            // this line proves its streams were closed on failure.
            File.Open(decrypted, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            foreach (string file in new[] { plain, encrypted, decrypted })
                File.Delete(file);
        }

        [Fact]
        public void KeyPairFieldsRoundTrip()
        {
            // Parsing the key built above gives back the exponent bytes, a 128-byte modulus and no
            // private part.
            byte[] buffer = Convert.FromBase64String(ReadableKey());
            LicenseKeyPair pair = LicenseKeyPair.ParseKeyPair(buffer);
            Assert.Equal(new byte[] { 1, 0, 1 }, pair.Exponent.Data);
            Assert.Equal(128, pair.Modulus.Data.Length);
            Assert.False(pair.IsPrivate);
        }
    }
}
