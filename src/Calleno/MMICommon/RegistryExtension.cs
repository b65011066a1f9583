using OpenNETCF.Win32;

namespace Calleno.MMICommon
{
    public static class RegistryExtension
    {
        /// <summary>
        /// A value of the controller's CNC key, HKEY_LOCAL_MACHINE\Software\Calleno\CNC; null when
        /// the key or the value is missing.
        /// </summary>
        public static object GetCNCKeyValue(this RegistryKey key, string szName)
        {
            RegistryKey cnc = key.OpenSubKey(@"Software\Calleno\CNC");
            return cnc == null ? null : cnc.GetValue(szName);
        }
    }
}
