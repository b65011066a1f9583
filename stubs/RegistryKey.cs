// Stand-in for OpenNETCF.Win32.RegistryKey (Windows CE's registry through OpenNETCF): the members
// that Registry.cs and SystemAgent call, kept in Mono's Microsoft.Win32 registry.
using System;

namespace OpenNETCF.Win32
{
    public class RegistryKey
    {
        private readonly Microsoft.Win32.RegistryKey m_Key;
        private readonly string m_Name;

        public RegistryKey(uint hKey, string name, bool writable, bool isRoot)
            : this(Root(hKey), name)
        {
        }

        private RegistryKey(Microsoft.Win32.RegistryKey key, string name)
        {
            m_Key = key;
            m_Name = name;
        }

        private static Microsoft.Win32.RegistryKey Root(uint hKey)
        {
            switch (hKey)
            {
                case 0x80000000: return Microsoft.Win32.Registry.ClassesRoot;
                case 0x80000001: return Microsoft.Win32.Registry.CurrentUser;
                case 0x80000002: return Microsoft.Win32.Registry.LocalMachine;
                case 0x80000003: return Microsoft.Win32.Registry.Users;
            }
            throw new ArgumentException("Unknown root key " + hKey);
        }

        /// <summary>
        /// Full name with a leading backslash, e.g. \HKEY_LOCAL_MACHINE\Comm\Tcpip.
        /// </summary>
        public string Name { get { return m_Name; } }

        public int ValueCount { get { return m_Key.ValueCount; } }

        public int SubKeyCount { get { return m_Key.SubKeyCount; } }

        public RegistryKey OpenSubKey(string name)
        {
            return OpenSubKey(name, false);
        }

        public RegistryKey OpenSubKey(string name, bool writable)
        {
            Microsoft.Win32.RegistryKey key = m_Key.OpenSubKey(name, writable);
            return key == null ? null : new RegistryKey(key, m_Name + "\\" + name);
        }

        public RegistryKey CreateSubKey(string name)
        {
            return new RegistryKey(m_Key.CreateSubKey(name), m_Name + "\\" + name);
        }

        public string[] GetValueNames() { return m_Key.GetValueNames(); }

        public string[] GetSubKeyNames() { return m_Key.GetSubKeyNames(); }

        public object GetValue(string name) { return m_Key.GetValue(name); }

        public void SetValue(string name, object value) { m_Key.SetValue(name, value); }

        public void Close() { m_Key.Close(); }

        /// <summary>
        /// The value's registry type as a name, e.g. "String", "DWord" or "MultiString".
        /// </summary>
        public string GetType(string name) { return m_Key.GetValueKind(name).ToString(); }
    }
}
