using Calleno.MMICommon;
using OpenNETCF.Win32;

namespace SystemAgent.plugin
{
    public static class SystemInfo
    {
        /// <summary>
        /// The controller's serial number from the CNC key.
        /// </summary>
        public static string SerialNo
        {
            get { return (string)Registry.LocalMachine.GetCNCKeyValue("SerialNo"); }
        }
    }
}
