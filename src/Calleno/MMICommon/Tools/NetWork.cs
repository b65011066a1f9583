using OpenNETCF.Win32;

namespace Calleno.MMICommon.Tools
{
    /// <summary>
    /// TCP/IP settings of one network adapter, kept as Windows CE keeps them in
    /// HKLM\Comm\&lt;adapter&gt;\Parms\TcpIp; they take effect at the next boot.
    /// </summary>
    public class NetWork
    {
        private readonly RegistryKey m_Key;

        /// <summary>
        /// The first adapter bound to TCP/IP (HKLM\Comm\Tcpip\Linkage, Bind).
        /// </summary>
        public NetWork()
            : this(((string[])Registry.LocalMachine.OpenSubKey(@"Comm\Tcpip\Linkage").GetValue("Bind"))[0])
        {
        }

        public NetWork(string szAdapter)
        {
            m_Key = Registry.LocalMachine.CreateSubKey(@"Comm\" + szAdapter + @"\Parms\TcpIp");
        }

        public int EnableDHCP
        {
            get { return (int)m_Key.GetValue("EnableDHCP"); }
            set { m_Key.SetValue("EnableDHCP", value); }
        }

        public string[] IPAddress { get { return Get("IpAddress"); } set { m_Key.SetValue("IpAddress", value); } }
        public string[] SubnetMask { get { return Get("SubnetMask"); } set { m_Key.SetValue("SubnetMask", value); } }
        public string[] DNS { get { return Get("DNS"); } set { m_Key.SetValue("DNS", value); } }
        public string[] DefaultGateway { get { return Get("DefaultGateway"); } set { m_Key.SetValue("DefaultGateway", value); } }
        public string[] WINS { get { return Get("WINS"); } set { m_Key.SetValue("WINS", value); } }

        public string[] DHCPIPAddress { get { return Get("DhcpIPAddress"); } }
        public string[] DHCPSubnetMask { get { return Get("DhcpSubnetMask"); } }
        public string[] DHCPDNS { get { return Get("DhcpDNS"); } }
        public string[] DHCPDefaultGateway { get { return Get("DhcpDefaultGateway"); } }
        public string[] DHCPWINS { get { return Get("DhcpWINS"); } }

        /// <summary>
        /// A multi-string value; a single string is its one entry and a missing value reads as "".
        /// </summary>
        private string[] Get(string szName)
        {
            object value = m_Key.GetValue(szName);
            if (value is string[]) return (string[])value;
            return new string[] { value == null ? "" : value.ToString() };
        }
    }
}
