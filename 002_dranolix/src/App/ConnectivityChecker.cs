/*
 * Builds machine identifiers from hardware and system values read through WMI, the Win32 volume
 * API and DNS, hashes them with MD5 into grouped hexadecimal text, and caches each result in
 * static fields for the life of the process. ComputeMachineId joins motherboard, processor and
 * BIOS text with separator strings from StringTable. Depending on its flags, it then appends
 * further values to one shared source string and rehashes after each stage. ResolveWindowsId reads
 * an adapter value and, on Windows 6.1 only, reconciles it with an encrypted XML profile under the
 * common application data folder, which is written only when the process runs as administrator.
 */
#region using

using System;


using System.Linq;

using System.Text;

using System.Management;

using System.Windows;

using System.Runtime.InteropServices;

using System.Security.Principal;

using System.IO;



using System.Security.Cryptography;

using System.Xml.Serialization;

using System.Xml.Linq;

using System.Net.NetworkInformation;

using System.Net.Sockets;

using System.Net;


#endregion



namespace App

{
    /// <summary>

    /// This is a factory for signature

    /// </summary>

    internal class ConnectivityChecker

    {

        // The name of the Windows (API) function used to get a disk volume serial number

        [DllImport("Kernel32.dll", EntryPoint = "GetVolumeInformation", CharSet = CharSet.Auto, SetLastError = true)]

        private static extern bool GetVolumeInformation(

            string RootPathName,

            StringBuilder VolumeNameBuffer,

            UInt32 VolumeNameSize,

            out UInt32 VolumeSerialNumber,

            out UInt32 MaximumComponentLength,

            out UInt32 FileSystemFlags,

            StringBuilder FileSystemNameBuffer,

            UInt32 FileSystemNameSize);



        /// <summary>
        /// Hash of the base hardware text; once it is non-empty, neither ComputeMachineId overload
        /// recomputes it.
        /// </summary>
        private static string baseMachineId = string.Empty;

        /// <summary>
        /// Unhashed text that grows with every optional stage; each stage hash covers whatever was
        /// appended before it, so the order in which flags are first used changes later hashes.
        /// </summary>
        private static string machineIdSource = string.Empty;

        /// <summary>
        /// Cached stage hashes, one per flag of the flagged ComputeMachineId overload; an empty
        /// value means that stage has not run yet.
        /// </summary>
        private static string macMachineId = string.Empty;

        private static string ipMachineId = string.Empty;

        private static string windowsMachineId = string.Empty;

        /// <summary>
        /// Install date last folded into windowsMachineId; a different date on a later call forces
        /// that stage to be rehashed.
        /// </summary>
        private static string lastInstallDate = string.Empty;



        /// <summary>
        /// Filled by GetHardwareSummary; it assigns them only inside its query loop, so a later
        /// failed query leaves the previous values in place.
        /// </summary>
        private static string systemManufacturer = string.Empty;

        private static string systemSerial = string.Empty;

        private static string windowsIdPart = string.Empty;



        /// <summary>

        /// Determines if current user has administrator rights.

        /// </summary>

        /// <value>True if current user has Administrator rights, false otherwise</value>

        private static bool IsAdministrator

        {

            // Checks the identity of the current process against the built-in Administrators role;
            // ResolveWindowsId writes the profile only when this is true.
            get

            {

                WindowsIdentity identity = WindowsIdentity.GetCurrent();

                WindowsPrincipal principal = new WindowsPrincipal(identity);

                return principal.IsInRole(WindowsBuiltInRole.Administrator);

            }

        }



        /// <summary>
        /// These names and the cipher key come from StringTable by index; TryReadProfile and
        /// WriteProfile must use the same entries, or a saved profile can no longer be read back.
        /// </summary>
        private static string MacFileElement
        {

            get

            {

                return StringTable.Str(28);

            }

        }



        private static string MacProfileElement
        {

            get

            {

                return StringTable.Str(59);

            }

        }



        private static string RootElement
        {

            get

            {

                return StringTable.Str(82);

            }

        }



        private static string FileNameElement
        {

            get

            {

                return StringTable.Str(99);

            }

        }



        private static string CipherKey
        {

            get

            {

                return StringTable.Str(108);

            }

        }



        private static string ProfileFileName
        {

            get

            {

                return StringTable.Str(151);

            }

        }



        /// <summary>
        /// Returned by ReadSystemUuid when its query throws or yields no object.
        /// </summary>
        internal static string FallbackHardwareId
        {

            get

            {

                return StringTable.Str(176);

            }

        }



        /// <summary>
        /// Hashes the base hardware text once and caches it; unlike the flagged overload, it leaves
        /// machineIdSource untouched.
        /// </summary>
        internal static string ComputeMachineId()

        {

            if (string.IsNullOrEmpty(baseMachineId))

                baseMachineId = HashString(StringTable.Str(249) + GetMotherboardSerial() + StringTable.Str(264) + GetProcessorId() + StringTable.Str(283) + GetBiosInfo());

            return baseMachineId;

        }



        /// <summary>
        /// Stages run in a fixed order, each appending a separator and a value: blnWithMAC appends
        /// ResolveWindowsId, blnWithIP appends ReadSystemUuid, and blnWithWindows appends
        /// GetLocalIpAddress plus an optional install date. The result is the hash of the last
        /// requested stage. For example, (true, false, false) returns the hash of base text plus
        /// the ResolveWindowsId part.
        /// </summary>
        internal static string ComputeMachineId(bool blnWithMAC, bool blnWithIP, bool blnWithWindows, string sInstallDate = "")

        {

            if (string.IsNullOrEmpty(baseMachineId))

            {

                machineIdSource = StringTable.Str(249) + GetMotherboardSerial() + StringTable.Str(264) + GetProcessorId() + StringTable.Str(283) + GetBiosInfo();

                baseMachineId = HashString(machineIdSource);



                // The early return happens only on the first computation; later calls with no
                // flags reach the final return, which yields the same cached value.
                if (!(blnWithMAC || blnWithIP || blnWithWindows))

                    return baseMachineId;
            }



            if (blnWithMAC)

            {

                // Once a stage is hashed, later calls reuse it, even if other stages have since
                // extended machineIdSource.
                if (string.IsNullOrEmpty(macMachineId))

                {

                    machineIdSource += StringTable.Str(302) + ResolveWindowsId();



                    macMachineId = HashString(machineIdSource);

                }



                if (!(blnWithIP || blnWithWindows))

                    return macMachineId;

            }



            if (blnWithIP)

            {

                if (string.IsNullOrEmpty(ipMachineId))

                {

                    machineIdSource += StringTable.Str(335) + ReadSystemUuid();



                    ipMachineId = HashString(machineIdSource);

                }



                if (!blnWithWindows)

                    return ipMachineId;

            }



            if (blnWithWindows)

            {

                // A changed install date appends the IP and date again rather than replacing them.
                // Dates "A" then "B" give a source ending in sep+IP+sep+A+sep+IP+sep+B.
                if (string.IsNullOrEmpty(windowsMachineId) || lastInstallDate != sInstallDate)

                {

                    machineIdSource += StringTable.Str(354) + GetLocalIpAddress();



                    if (!string.IsNullOrEmpty(sInstallDate))

                    {

                        machineIdSource += StringTable.Str(393) + sInstallDate;

                        // An empty date is not recorded, so lastInstallDate keeps the last
                        // non-empty date.
                        lastInstallDate = sInstallDate;

                    }



                    windowsMachineId = HashString(machineIdSource);

                }



                return windowsMachineId;

            }



            return baseMachineId;

        }



        /// <summary>
        /// True when a network is there.
        /// </summary>
        internal static bool IsConnected()
        {
            // Reports the framework's view of whether any interface is up; no remote host is
            // contacted.
            return NetworkInterface.GetIsNetworkAvailable();
        }



        /// <summary>
        /// Takes two properties from the first object of one WMI query and replaces empty values
        /// with the StringTable default. It then builds a labelled text of all collected values.
        /// Only that first query is guarded; the other helpers called here can still throw.
        /// </summary>
        internal static string GetHardwareSummary()

        {

            try

            {

                using (ManagementObjectSearcher msOS = new ManagementObjectSearcher(StringTable.Str(438)))

                {

                    using (ManagementObjectCollection moReturn = msOS.Get())

                    {

                        // Only the first returned object is used; the break stops at it.
                        foreach (ManagementObject mo in moReturn)

                        {

                            systemManufacturer = mo[StringTable.Str(507)].ToString();

                            systemSerial = mo[StringTable.Str(532)].ToString();

                            break;

                        }

                    }

                }

            }



            catch



            {



            }



            systemManufacturer = (!string.IsNullOrEmpty(systemManufacturer)) ? systemManufacturer : StringTable.Str(25);

            systemSerial = (!string.IsNullOrEmpty(systemSerial)) ? systemSerial : StringTable.Str(25);

            // Sets the third shared field; ResolveWindowsId may throw here, because nothing
            // catches it.
            windowsIdPart = ResolveWindowsId();



            return (StringTable.Str(249) + GetMotherboardSerial() + StringTable.Str(543) + GetProcessorId() + StringTable.Str(564) + GetBiosInfo() + StringTable.Str(595) + systemManufacturer + StringTable.Str(632) + systemSerial + StringTable.Str(655) + windowsIdPart + StringTable.Str(690) + ReadSystemUuid() + StringTable.Str(711) + GetLocalIpAddress());

        }



        /// <summary>
        /// GetRelatedAdapterId runs first on every version, so its exceptions reach callers
        /// everywhere. Version 10.0 satisfies Major &gt; 6 and returns that value directly; 6.2 and
        /// later do the same. 6.1 goes through the profile check, and every other version gets an
        /// empty string.
        /// </summary>
        internal static string ResolveWindowsId()

        {

            string sMacWindowsPs = GetRelatedAdapterId();



            if (Environment.OSVersion.Version.Major > 6 ||

                (

                    Environment.OSVersion.Version.Major == 6 &&

                    Environment.OSVersion.Version.Minor >= 2))

                return sMacWindowsPs;



            if (Environment.OSVersion.Version.Major == 6)

            {

                if (Environment.OSVersion.Version.Minor == 1)

                {

                    string sMacSpecial = GetAdapterId();

                    string strFileName = StringTable.Str(99);

                    string sMacFile = sMacWindowsPs;

                    string sMacProfile = sMacSpecial;

                    // The out parameters replace the initial values set just above; with no
                    // profile, or a profile for another name, both come back empty.
                    var blnFound = TryReadProfile(strFileName, out sMacFile, out sMacProfile);

                    if (IsAdministrator)

                    {

                        // Administrators rewrite the profile whenever either current value differs
                        // from the stored one. The current value is returned whether or not a
                        // write happened.
                        if (sMacWindowsPs != sMacFile || sMacSpecial != sMacProfile)

                            WriteProfile(strFileName, sMacWindowsPs, sMacSpecial);

                        return sMacWindowsPs;

                    }



                    // A non-administrator gets the stored value only when the current GetAdapterId
                    // result still matches the stored one; otherwise the method falls through to
                    // an empty string.
                    if (sMacSpecial == sMacProfile)

                        return sMacFile;

                }

            }



            return string.Empty;

        }



        /// <summary>
        /// Takes the device id from the last object of one query and parses an instance number from
        /// it. It queries by that number and collects a property from each object related to the
        /// matches. A value is returned only when exactly one related value was seen.
        /// </summary>
        private static string GetRelatedAdapterId()

        {

            int iNumOfMac = 0;

            var strDeviceID = string.Empty;

            var sAnswer = string.Empty;



            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringTable.Str(742)))

            using (ManagementObjectCollection shares = searcher.Get())

                foreach (ManagementObject share in shares)

                {

                    // Each iteration overwrites the id, so only the last object counts.
                    strDeviceID = share[StringTable.Str(813)].ToString();

                }



            // The instance number is every digit from eight places after the marker on; a device
            // id without the marker names no adapter. There is no catch here, so a failed query or
            // a non-digit character is passed to the caller as an exception.
            int iStart = strDeviceID.IndexOf(StringTable.Str(822));

            if (iStart < 0)

                return string.Empty;

            // The digits are parsed as a 16-bit integer, so a run of digits above 32767 throws an
            // overflow. Example: marker at index 10, digits start at 18, "0007x" gives "0007" and
            // the instance number 7.
            int iInstance = Convert.ToInt16(new string(strDeviceID.Skip(iStart + 8).TakeWhile(char.IsDigit).ToArray()));



            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringTable.Str(839) + iInstance))

            using (ManagementObjectCollection shares = searcher.Get())

                foreach (ManagementObject share in shares)

                {

                    using (ManagementObjectCollection related = share.GetRelated(StringTable.Str(924)))

                        foreach (ManagementObject x in related)

                        {

                            // A null property becomes an empty string, but it still counts toward
                            // the total.
                            sAnswer = (x[StringTable.Str(963)] == null ? String.Empty : x[StringTable.Str(963)]).ToString().Trim();

                            ++iNumOfMac;

                        }

                }



            // Zero or several values give an empty string.
            return (iNumOfMac == 1) ? sAnswer : string.Empty;

        }



        /// <summary>
        /// Same lookup as GetRelatedAdapterId, but it reads the property from the matched objects
        /// themselves rather than from related objects.
        /// </summary>
        private static string GetAdapterId()

        {

            int iNumOfMac = 0;

            var strDeviceID = string.Empty;

            var sAnswer = string.Empty;



            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringTable.Str(742)))

            using (ManagementObjectCollection shares = searcher.Get())

                foreach (ManagementObject share in shares)

                {

                    strDeviceID = share[StringTable.Str(813)].ToString();

                }



            int iStart = strDeviceID.IndexOf(StringTable.Str(822));

            if (iStart < 0)

                return string.Empty;

            int iInstance = Convert.ToInt16(new string(strDeviceID.Skip(iStart + 8).TakeWhile(char.IsDigit).ToArray()));



            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringTable.Str(839) + iInstance))

            using (ManagementObjectCollection shares = searcher.Get())

                foreach (ManagementObject share in shares)

                {

                    sAnswer = (share[StringTable.Str(963)] == null ? String.Empty : share[StringTable.Str(963)]).ToString().Trim();

                    ++iNumOfMac;

                }



            return (iNumOfMac == 1) ? sAnswer : string.Empty;

        }



        /// <summary>
        /// Path is the common application data folder, then the StringTable folder, then
        /// strFileName, then ProfileFileName. Only the first line is read, decrypted and parsed as
        /// XML. True is returned only when the stored file-name element equals strFileName.
        /// </summary>
        private static bool TryReadProfile(String strFileName, out string sMacFile, out string sMacProfile)

        {

            sMacFile = String.Empty;

            sMacProfile = String.Empty;

            string strPrgPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

            strPrgPath = Path.Combine(strPrgPath, Path.Combine(StringTable.Str(988), strFileName));



            String sFilename = Path.Combine(strPrgPath, ProfileFileName);

            if (!File.Exists(sFilename))

                return false;



            using (var file = File.OpenRead(sFilename))

            {

                using (StreamReader sr = new StreamReader(file, Encoding.UTF8))

                {

                    try

                    {

                        var encText = sr.ReadLine();

                        var Key = new StringCipher(CipherKey);

                        encText = Key.Decrypt(encText);



                        var sProfile = XDocument.Parse(encText);

                        string fileName = sProfile.Root.Element(FileNameElement).Value.ToString();

                        // A profile saved under a different name is ignored, leaving both outs
                        // empty.
                        if (strFileName == fileName)

                        {

                            sMacFile = sProfile.Root.Element(MacFileElement).Value.ToString();

                            sMacProfile = sProfile.Root.Element(MacProfileElement).Value.ToString();

                            return true;

                        }

                        else

                            return false;

                    }

                    catch (Exception)


                    {

                        // A decryption, XML or missing-element failure counts as no profile; an
                        // out value assigned before the failure keeps that value.
                        file.Close();

                        return false;

                    }

                }

            }

        }



        /// <summary>
        /// File.Create truncates any existing profile. Reading takes only the first line, so the
        /// encrypted text must contain no line breaks. IO and cipher exceptions propagate, and the
        /// method returns true whenever it completes.
        /// </summary>
        private static bool WriteProfile(String strFileName, string sMac, string sMacProfile)

        {

            var content = new XElement(RootElement,

new XElement(

FileNameElement, strFileName),

new XElement(

MacFileElement, sMac),

new XElement(

MacProfileElement, sMacProfile)).ToString();



            StringCipher Key = new StringCipher(CipherKey);

            content = Key.Encrypt(content);



            string strPrgPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

            strPrgPath = Path.Combine(strPrgPath, Path.Combine(StringTable.Str(988), strFileName));

            // Creates the per-name folder on first write; reading never creates it.
            if (!Directory.Exists(strPrgPath))

                Directory.CreateDirectory(strPrgPath);



            String sFilename = Path.Combine(strPrgPath, ProfileFileName);

            using (var file = File.Create(sFilename))

            {

                using (StreamWriter sw = new StreamWriter(file, Encoding.UTF8))

                {

                    sw.WriteLine(content);

                }

            }



            return true;

        }



        internal static string GetVolumeSerial()

        {

            // The drive letter is the first character of the system directory, formatted into the
            // root path the API expects.
            string strDiskDrive = string.Format(StringTable.Str(1025), Environment.SystemDirectory.Substring(0, 1));

            StringBuilder sb = new StringBuilder(256);

            UInt32 iSerial, iMax, iFsFlags;

            StringBuilder sbName = new StringBuilder(256);



            bool bDone = GetVolumeInformation(strDiskDrive, sb, (UInt32)sb.Capacity, out iSerial, out iMax, out iFsFlags, sbName, (UInt32)sbName.Capacity);

            // The serial is formatted with a StringTable format string; the result of the API call
            // is not consulted before formatting.
            string volumeSerial = iSerial.ToString(StringTable.Str(1036));

            return volumeSerial;

        }



        /// <summary>
        /// ASCII encoding turns each non-ASCII character into '?', so inputs that differ only in
        /// such characters hash alike.
        /// </summary>
        private static string HashString(string text)

        {

            MD5 md5 = new MD5CryptoServiceProvider();

            ASCIIEncoding encoding = new ASCIIEncoding();

            byte[] bytes = encoding.GetBytes(text);



            var b = md5.ComputeHash(bytes);

            return ToHexString(b);

        }



        /// <summary>
        /// Writes each byte as two uppercase hex digits, high nibble first. A 16-byte MD5 result
        /// becomes 8 groups of 4 digits with 7 separators; bytes 0x3A, 0xF0 give "3AF0".
        /// </summary>
        private static string ToHexString(byte[] data)

        {

            string result = string.Empty;

            for (int index = 0; index < data.Length; index++)

            {

                byte next = data[index];

                int num = (int)next;

                int low = num & 0xF; // remainder from 16

                int high = (num >> 4) & 0xF; // quotient of 16



                if (high > 9)

                    result += ((char)(high - 10 + 'A')).ToString();

                else

                    result += high.ToString();



                if (low > 9)

                    result += ((char)(low - 10 + 'A')).ToString();

                else

                    result += low.ToString();



                // The separator follows every second byte except the final one.
                if (index + 1 != data.Length && (index + 1) % 2 == 0)

                    result += StringTable.Str(1039);

            }

            return result;

        }



        /// <summary>
        /// Runs the same query as GetHardwareSummary and returns true at the first object whose
        /// manufacturer or serial matches the StringTable entries. Manufacturer is lowercased and
        /// serial uppercased before comparing, so those entries must use the same case to ever
        /// match. Any exception gives false.
        /// </summary>
        public static bool HasVirtualNetworkAdapter()

        {

            try

            {

                using (ManagementObjectSearcher msOS = new ManagementObjectSearcher(StringTable.Str(438)))

                {

                    using (ManagementObjectCollection moReturn = msOS.Get())

                    {

                        foreach (ManagementObject mo in moReturn)

                        {

                            var manufacturer = mo[StringTable.Str(507)].ToString().ToLower();



                            if (manufacturer == StringTable.Str(1042) &&

                                mo[StringTable.Str(532)].ToString().ToUpperInvariant().Contains(StringTable.Str(1085)))

                                return true;



                            if (!(manufacturer.Contains(StringTable.Str(1100)) ||

                                mo[StringTable.Str(532)].ToString() == StringTable.Str(1113) ||

                                manufacturer == StringTable.Str(1134)))

                                continue;



                            return true;

                        }

                    }

                }

            }



            catch



            {



            }



            return false;

        }



        /// <summary>
        /// Connects to a WMI scope built from StringTable text and returns a property of the first
        /// result. A null property comes back as null; a non-string value throws
        /// InvalidCastException, is caught, and yields the fallback.
        /// </summary>
        internal static string ReadSystemUuid()

        {

            string cpuID = FallbackHardwareId;

            try

            {

                string Get = StringTable.Str(1141);

                ManagementScope mgmtScope = new ManagementScope(String.Format(StringTable.Str(1160), Get), null);



                mgmtScope.Connect();



                ObjectQuery processorQuery = new ObjectQuery(StringTable.Str(1193));



                using (ManagementObjectSearcher objOSDetails = new ManagementObjectSearcher(mgmtScope, processorQuery))

                {

                    foreach (ManagementObject oq in objOSDetails.Get())

                    {

                        cpuID = (string)oq.GetPropertyValue(StringTable.Str(1282));

                        return cpuID;

                    }

                }

            }

            catch

            {

                return cpuID;

            }

            return cpuID;

        }



        /// <summary>
        /// Returns the first IPv4 address in the DNS entry for the local host name, in resolver
        /// order. It returns empty when the network is down or no IPv4 address exists. DNS errors
        /// propagate.
        /// </summary>
        internal static string GetLocalIpAddress()

        {

            if (!NetworkInterface.GetIsNetworkAvailable())

                return string.Empty;



            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());

            foreach (IPAddress ip in host.AddressList)

            {

                if (ip.AddressFamily == AddressFamily.InterNetwork)

                {

                    return ip.ToString();

                }

            }



            return string.Empty;

        }



        /// <summary>
        /// Skips instances whose condition property text differs from the StringTable value. A null
        /// condition property throws out of the method, because that read is not guarded. The first
        /// remaining instance whose property is non-null wins, even if its text is empty.
        /// </summary>
        private static string GetWmiProperty(string path, string property2, string condition3)

        {

            string discId = string.Empty;

            var diskClass = new ManagementClass(path);

            ManagementObjectCollection disks = diskClass.GetInstances();

            foreach (ManagementObject disk in disks)

            {

                if (disk[condition3].ToString() != StringTable.Str(1291))

                    continue;



                if (discId == string.Empty)

                {

                    try

                    {

                        discId = disk[property2].ToString();

                        break;

                    }



                    catch



                    {



                    }

                }

            }

            return discId;

        }



        /// <summary>
        /// Same as the filtered overload but with no condition: the first instance with a non-null
        /// property supplies the result, and null properties are skipped through the caught
        /// exception.
        /// </summary>
        private static string GetWmiProperty(string path, string property2)

        {

            string discId = string.Empty;

            var diskClass = new ManagementClass(path);

            ManagementObjectCollection disks = diskClass.GetInstances();

            foreach (ManagementObject disk in disks)

            {

                if (discId != string.Empty)

                    continue;



                try

                {

                    discId = disk[property2].ToString();

                    break;

                }



                catch



                {



                }

            }

            return discId;

        }



        /// <summary>
        /// Tries three properties in turn until one is non-empty. The fourth property is tried only
        /// when the third is empty. The extra property is appended only after reaching the third
        /// try, so that path joins two values.
        /// </summary>
        internal static string GetMotherboardSerial()

        {

            string sResult = GetWmiProperty(StringTable.Str(1300), StringTable.Str(1331));

            if (sResult == string.Empty)

            {

                sResult = GetWmiProperty(StringTable.Str(1300), StringTable.Str(1348));

                if (sResult == string.Empty)

                {

                    sResult = GetWmiProperty(StringTable.Str(1300), StringTable.Str(813));



                    if (sResult == string.Empty)

                        sResult = GetWmiProperty(StringTable.Str(1300), StringTable.Str(507));



                    sResult += GetWmiProperty(StringTable.Str(1300), StringTable.Str(1371));

                }

            }

            return sResult;

        }




        /// <summary>
        /// Values are joined without separators, so empty parts vanish and boundaries are lost:
        /// "ab"+"" and "a"+"b" give the same text.
        /// </summary>
        internal static string GetProcessorId()

        {

            return GetWmiProperty(StringTable.Str(1398), StringTable.Str(507)) + GetWmiProperty(StringTable.Str(1398), StringTable.Str(1419)) + GetWmiProperty(StringTable.Str(1398), StringTable.Str(963));

        }



        internal static string GetDiskDriveIds()

        {

            return GetWmiProperty(StringTable.Str(1456), StringTable.Str(532)) + GetWmiProperty(StringTable.Str(1456), StringTable.Str(507)) + GetWmiProperty(StringTable.Str(1456), StringTable.Str(1487)) + GetWmiProperty(StringTable.Str(1456), StringTable.Str(1506));

        }



        internal static string GetBiosInfo()

        {

            return GetWmiProperty(StringTable.Str(1527), StringTable.Str(532)) + GetWmiProperty(StringTable.Str(1527), StringTable.Str(507)) + GetWmiProperty(StringTable.Str(1527), StringTable.Str(813)) + GetWmiProperty(StringTable.Str(1527), StringTable.Str(963));

        }



        internal static string GetStorageSerialInfo()

        {

            return GetWmiProperty(StringTable.Str(1558), StringTable.Str(1601)) + GetWmiProperty(StringTable.Str(1558), StringTable.Str(813));

        }



        /// <summary>
        /// Uses the filtered overload, so only instances whose condition property equals the
        /// StringTable value are considered.
        /// </summary>
        internal static string GetDeviceSerialSet()

        {

            return GetWmiProperty(StringTable.Str(1628), StringTable.Str(1695), StringTable.Str(1716));

        }



    }

}
