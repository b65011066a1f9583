using System;
using System.Windows.Forms;

namespace SystemAgent
{
    static class Program
    {
        /// <summary>
        /// With arguments (ACTION [PARAMETER [EXT]]) runs the USB command mode; without, the window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                Settings.USB_Start(args);
                return;
            }
            Application.Run(new Frm_SystemAgent());
        }
    }
}
