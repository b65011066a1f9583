// Stand-in for Calleno.MMICommon.Platform, the controller's platform API (boot loader, LCD and
// reboot calls of the device): it reports this machine's values and keeps the LCD size that is
// set for the next boot in a small state file.
using System;
using System.IO;
using System.Windows.Forms;
using Calleno.MMICommon.NKVersionClass;
using Calleno.MMICommon.PlatformApiEnum;
using Calleno.MMICommon.PlatformEnum;

namespace Calleno.MMICommon
{
    public static class Platform
    {
        /// <summary>
        /// Where the LCD resolution for the next boot is kept.
        /// </summary>
        public static readonly string LcdStateFile = Path.Combine(Path.GetTempPath(), "PlatformLcdResolution");

        public static string NKVer
        {
            get
            {
                Version ver = Environment.OSVersion.Version;
                return new NKVersion(ver.Major, ver.Minor, 0, 0).Text;
            }
        }

        public static ScrResolution ScrResolution
        {
            get
            {
                switch (Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height)
                {
                    case "800x600": return ScrResolution.E800x600;
                    case "1024x768": return ScrResolution.E1024x768;
                    case "800x480": return ScrResolution.E800x480;
                }
                return ScrResolution.Custom;
            }
        }

        public static PAPI_LcdResResult SetLcdResolution(ScrResolution res)
        {
            if (res == ScrResolution.Custom)
            {
                return PAPI_LcdResResult.NotSupport;
            }
            try
            {
                System.IO.File.WriteAllText(LcdStateFile, res.ToString().Substring(1));
                return PAPI_LcdResResult.Success;
            }
            catch (Exception)
            {
                return PAPI_LcdResResult.ReadWriteFail;
            }
        }

        public static void SoftReboot()
        {
            Console.WriteLine("Platform: the controller reboots now.");
        }
    }
}
