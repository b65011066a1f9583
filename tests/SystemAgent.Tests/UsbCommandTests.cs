/*
 * Runs USB commands the way Settings.USB_Start receives them: an argument array with the command
 * name first and its parameters after. It checks their effects on the sample controller's disks,
 * its registry and the log file Setting0.out on the USB disk. Entries lists a zip's entry names,
 * and MakePackage builds a one-entry zip used as a software package. Two tests call
 * SA.DoBackupSysData directly for backup paths that the commands do not reach.
 */
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace SystemAgent.Tests
{
    public class UsbCommandTests : Controller
    {
        internal static string[] Entries(string zipFile)
        {
            using (ZipFile zip = new ZipFile(zipFile))
            {
                // ZipFile enumerates non-generically, hence the Cast; names are relative,
                // forward-slash paths, as the asserts below expect.
                return zip.Cast<ZipEntry>().Select(e => e.Name).ToArray();
            }
        }

        [Fact]
        public void GetInfo_ListsTheCncKeyAndTheAddressesOfTheDhcpOrFixedBranch()
        {
            Settings.USB_Start(new[] { "GET_INFO" });
            Assert.Contains("SerialNo : C0001234", Log);
            Assert.Contains("DHCP : 0", Log);
            Assert.Contains("IP : 192.0.2.10", Log);
            // With DHCP off only the fixed branch is listed, so "DHCP IP" is absent.
            Assert.DoesNotContain("DHCP IP", Log);

            // Removes the first run's output so that the checks below only see the second run.
            File.Delete("/USBDISK/Setting0.out");
            Adapter.SetValue("EnableDHCP", 1);
            Settings.USB_Start(new[] { "GET_INFO" });
            Assert.Contains("DHCP IP : 198.51.100.20", Log);
            // The leading newline keeps "DHCP IP : " from matching.
            Assert.DoesNotContain("\nIP : ", Log);
        }

        [Fact]
        public void SetIp_WritesTheAdapterSettingsThatGetInfoThenShows()
        {
            Settings.USB_Start(new[] { "SET_IP", "0,203.0.113.7,255.255.0.0,203.0.113.53,203.0.113.1,0.0.0.0", "EMAC1" });
            Assert.Contains("Set IP = 203.0.113.7", Log);

            Settings.USB_Start(new[] { "GET_INFO" });
            Assert.Contains("IP : 203.0.113.7", Log);
            Assert.Contains("Subnet Mask : 255.255.0.0", Log);
            Assert.Equal(new[] { "203.0.113.1" }, (string[])Adapter.GetValue("DefaultGateway"));
        }

        [Fact]
        public void SbBackup_WritesOneZipOfBothDisksToTheUsbDisk()
        {
            Settings.USB_Start(new[] { "SB_BACKUP" });

            // The zip is named after the serial number and today's date, for example
            // C0001234_20240131.zip.
            string[] entries = Entries("/USBDISK/C0001234_" + DateName + ".zip");
            Assert.Contains("DiskC/OCRes/Logo.bmp", entries);
            Assert.Contains("DiskA/MachineData/Machine.dat", entries);
            Assert.Contains("OPLog/DiskC_OPLog.0", entries);
            Assert.Contains("DiskC/Shared/Dotnet/OpenInstaller.new", entries);
            Assert.DoesNotContain("DiskC/Shared/Dotnet/OpenInstaller.exe", entries);
            // No SB.new file is left on DiskC after the backup.
            Assert.False(File.Exists("/DiskC/SB.new"));
        }

        [Fact]
        public void SbRestore_BringsBackAFileDeletedAfterTheBackup()
        {
            Settings.USB_Start(new[] { "SB_BACKUP" });
            // Deleted after the backup, so only the restore can bring it back.
            File.Delete("/DiskC/OCRes/Logo.bmp");

            Settings.USB_Start(new[] { "SB_RESTORE", "C0001234_" + DateName + ".zip" });

            Assert.True(File.Exists("/DiskC/OCRes/Logo.bmp"));
        }

        [Fact]
        public void SbRestore_OfAMissingFile_LogsTheFailure()
        {
            Settings.USB_Start(new[] { "SB_RESTORE", "none.zip" });
            // A missing zip is logged instead of stopping the command.
            Assert.Contains("Unzip failed", Log);
        }

        [Fact]
        public void SwInstall_PutsThePackagesFilesInPlaceAndKeepsItForReinstall()
        {
            // The entry path is relative to the root, so it unpacks onto /DiskC/OCRes/Logo.bmp.
            MakePackage("/USBDISK/SW_2.0.zip", "DiskC/OCRes/Logo.bmp", "new logo");

            Settings.USB_Start(new[] { "SW_INSTALL", "SW_2.0.zip" });

            Assert.Equal("new logo", File.ReadAllText("/DiskC/OCRes/Logo.bmp"));
            // The package is kept as the only file in DiskA/SWBackup, where the reinstall page
            // finds it.
            Assert.Equal(new[] { "/DiskA/SWBackup/SW_2.0.zip" }, Directory.GetFiles("/DiskA/SWBackup"));
            Assert.Contains("Software installation has finished", Log);
        }

        [Fact]
        public void ImgInstall_CopiesTheImageWhereTheBootLoaderTakesIt()
        {
            File.WriteAllText("/USBDISK/NK_2.0.bin", "image");

            Settings.USB_Start(new[] { "IMG_INSTALL", "NK_2.0.bin" });

            Assert.Equal("image", File.ReadAllText("/DiskC/NK.bin"));
            Assert.Contains("Image installation has finished", Log);
        }

        [Fact]
        public void Exe_RunsTheProgramWithItsParameters()
        {
            // Every argument after the program name is passed to it; touch leaves a file as proof
            // that it ran.
            Settings.USB_Start(new[] { "EXE", "/bin/touch", "/USBDISK/ran" });
            Assert.True(File.Exists("/USBDISK/ran"));
            Assert.Contains("Process /bin/touch Success!", Log);
        }

        [Fact]
        public void UnknownAction_IsLogged()
        {
            Settings.USB_Start(new[] { "FORMAT" });
            Assert.Contains("UNKNOWN ACTION", Log);
        }

        [Fact]
        public void WithoutAUsbDiskFolder_NothingRuns()
        {
            // /DiskC has no USBDISK folder under it, so no command runs and no log is written.
            Directory.SetCurrentDirectory("/DiskC");
            Settings.USB_Start(new[] { "IMG_INSTALL", "NK_2.0.bin" });
            Assert.False(File.Exists("/USBDISK/Setting0.out"));
        }

        [Fact]
        public void Backup_WithNoTargetChosen_GivesAMessage()
        {
            string msg;
            // MAX_BACKUPSELECT names no target, so a message comes back and no zip is written.
            SA.DoBackupSysData(@"\USBDISK", "x.zip", "", ESelectBackup.MAX_BACKUPSELECT, out msg);
            Assert.NotEqual("", msg);
            Assert.False(File.Exists("/USBDISK/x.zip"));
        }

        [Fact]
        public void InternalBackup_KeepsEachDisksFilesOnTheOtherDisk()
        {
            string msg;
            // With no destination, BACKUP_INTERNAL writes a zip of the same name into each disk's
            // SB folder, holding the other disk's files.
            SA.DoBackupSysData("", "SB_" + DateName + ".zip", "", ESelectBackup.BACKUP_INTERNAL, out msg);

            Assert.Equal("", msg);
            string[] onDiskA = Entries("/DiskA/SB/SB_" + DateName + ".zip");
            string[] onDiskC = Entries("/DiskC/SB/SB_" + DateName + ".zip");
            Assert.Contains("DiskC/OCRes/Logo.bmp", onDiskA);
            Assert.DoesNotContain("DiskA/MachineData/Machine.dat", onDiskA);
            Assert.Contains("DiskA/MachineData/Machine.dat", onDiskC);
            Assert.DoesNotContain("DiskC/OCRes/Logo.bmp", onDiskC);
        }

        internal static void MakePackage(string zipFile, string entry, string text)
        {
            // Disposing the stream finishes the archive and closes the file; it can only be read
            // after the using block ends.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipFile)))
            {
                zip.PutNextEntry(new ZipEntry(entry));
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
                zip.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
