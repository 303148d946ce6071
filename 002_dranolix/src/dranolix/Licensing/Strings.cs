/*
 * Compile-time constants that give the dialog and its connection test one shared copy of each
 * label, error text and request name.
 */
namespace dranolix.Licensing
{
    /// <summary>
    /// Texts of the server-address dialog, and the names it sends to the network service.
    /// </summary>
    internal static class Strings
    {
        internal const string S_FLOATING_NETWORK_LICENSE = "Floating network license";
        internal const string S_ENTERLICENSESERVERADDRESS = "Enter the license server address:";
        internal const string S_PORT = "Port:";
        internal const string S_TESTCONNECTION = "Test";
        internal const string S_OK = "OK";
        internal const string S_CANCEL = "Cancel";
        internal const string S_HELP = "Help";
        /// <summary>
        /// The rules in this text and the next match the EngineTests cases: for example, 65535
        /// passes as a port, while 0 and 65536 fail.
        /// </summary>
        internal const string S_IPADDRESS_ISNOTVALID2 = "The IP address is not valid. Enter four numbers from 0 to 255, separated by dots.";
        internal const string S_TCPIPPORTNUM_OUTOFRANGE = "The port number must be from 1 to 65535.";
        internal const string S_UNABLETOCONNECTTOSERVER = "Unable to connect to the license server.";
        internal const string S_CONNECTEDTOSERVERSUCCESSFULLY = "Connected to the license server successfully.";
        internal const string S_CLIENTINFO = "/CL/platypus.aspx";
        internal const string S_URLEXECUTENETWORK = "testconnection";
        internal const string S_PARAMTESTCONNECTION = "appId";
        internal const string S_FALSE = "False";
    }
}
