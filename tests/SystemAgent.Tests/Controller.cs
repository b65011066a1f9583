using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SystemAgent.Tests
{
    /// <summary>
    /// The sample controller of stubs/controller.sh, laid anew for each test, with the root as the
    /// current folder as on the device and an empty USB disk.
    /// </summary>
    public abstract class Controller
    {
        protected Controller()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/controller.sh")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            // Mono keeps each registry key it has read in memory; drop the adapter that tests change
            // so that this process reads it anew from what the script writes.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Comm\EMAC1", false);
            using (Process script = Process.Start(new ProcessStartInfo("bash", Path.Combine(dir, "stubs/controller.sh")) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                script.StandardOutput.ReadToEnd();
                script.WaitForExit();
                Assert.Equal(0, script.ExitCode);
            }
            foreach (string entry in Directory.GetFileSystemEntries("/USBDISK"))
            {
                if (Directory.Exists(entry)) Directory.Delete(entry, true); else File.Delete(entry);
            }
            Directory.SetCurrentDirectory("/");
        }

        protected static string DateName { get { return DateTime.Today.ToString("yyyyMMdd"); } }

        protected static string Log { get { return File.ReadAllText("/USBDISK/Setting0.out"); } }

        protected static Microsoft.Win32.RegistryKey Adapter
        {
            get { return Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Comm\EMAC1\Parms\TcpIp"); }
        }
    }
}
