/*
 * Drives the system backup and system restore operations through the window and checks the zip
 * files and disk contents they leave. Backup makes a backup directly through SA and then deletes
 * one file from each disk. The restore tests use this to see which files come back from which
 * backup.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace SystemAgent.Tests
{
    public class BackupRestoreWindowTests : Window
    {
        /// <summary>
        /// Single throws unless the page holds exactly one ListBox.
        /// </summary>
        void Choose(string item)
        {
            Page.Controls.OfType<ListBox>().Single().SelectedItem = item;
        }

        void Backup(ESelectBackup target, string path)
        {
            string msg;
            // External names get the prefix that the later tests look for; internal ones do not.
            // An empty msg means DoBackupSysData succeeded.
            SA.DoBackupSysData(path, (target == ESelectBackup.BACKUP_EXTERNAL ? "C0001234_" : "") + "SB_" + DateName + ".zip", "", target, out msg);
            Assert.Equal("", msg);
            File.Delete("/DiskC/OCRes/Logo.bmp");
            File.Delete("/DiskA/MachineData/Machine.dat");
        }

        [Fact]
        public void InternalBackup_PutsTheDaysZipWithTheCommentInBothSbFolders()
        {
            Open("(System Backup)");
            Check("(Backup to Internal Disk)");
            Next();
            // This text becomes the zip comment asserted below.
            Page.Controls.OfType<TextBox>().Single().Text = "before service";
            Next();

            Assert.Contains("System backup process has finished", Shown);
            // Each disk's backup is kept on the other disk: DiskC's files are zipped into
            // DiskA/SB, and DiskA's into DiskC/SB.
            using (ZipFile onDiskA = new ZipFile("/DiskA/SB/SB_" + DateName + ".zip"))
            using (ZipFile onDiskC = new ZipFile("/DiskC/SB/SB_" + DateName + ".zip"))
            {
                Assert.Equal("before service", onDiskA.ZipFileComment);
                Assert.NotNull(onDiskA.GetEntry("DiskC/OCRes/Logo.bmp"));
                Assert.NotNull(onDiskC.GetEntry("DiskA/MachineData/Machine.dat"));
            }
        }

        [Fact]
        public void ExternalBackup_WritesTheSerialNumberedZipIntoTheChosenUsbFolder()
        {
            Directory.CreateDirectory("/USBDISK/backups");
            Open("(System Backup)");
            Check("(Backup to External Disk)");
            Next();
            Choose(@"\USBDISK\backups");
            Next();
            Next();

            // The expected name is the same prefixed form that Backup uses for external backups.
            Assert.True(File.Exists("/USBDISK/backups/C0001234_SB_" + DateName + ".zip"));
        }

        [Fact]
        public void DeleteTempDirs_RemovesTheFoldersInsideTheGivenOne()
        {
            // The folders are created first so the assertions show that they were removed, not
            // merely absent.
            Directory.CreateDirectory("/DiskC/SystemInfoTxt");
            Directory.CreateDirectory("/DiskC/DriverParam");
            Calleno.MMICommon.Install_Backup.SBUtility.DeleteTempDirs(@"\DiskC");

            Assert.False(Directory.Exists("/DiskC/SystemInfoTxt"));
            Assert.False(Directory.Exists("/DiskC/DriverParam"));
        }

        [Fact]
        public void InternalBackup_IsDisabledWithoutDiskA()
        {
            // Without DiskA there is nowhere to keep DiskC's backup, and the test expects the
            // internal choice to be disabled.
            Directory.Delete("/DiskA", true);
            Open("(System Backup)");
            Assert.False(Enabled("(Backup to Internal Disk)"));
        }

        [Fact]
        public void RestoreDiskC_BringsBackADeletedFile_AndNextOnTheFinishPageEndsTheProgram()
        {
            Backup(ESelectBackup.BACKUP_INTERNAL, "");
            Open("(System Restore)");
            Check("(Restore DiskC from Internal Backup)");
            Next();
            Next();

            Assert.Contains("has finished", Shown);
            Assert.True(File.Exists("/DiskC/OCRes/Logo.bmp"));
            // The zip on DiskA holds only DiskC's files, so Machine.dat, deleted by Backup, stays
            // gone.
            Assert.False(File.Exists("/DiskA/MachineData/Machine.dat"));
            Next();
            Assert.True(Form.IsDisposed);
        }

        [Fact]
        public void RestoreDiskA_BringsBackADeletedFileOfDiskA()
        {
            Backup(ESelectBackup.BACKUP_INTERNAL, "");
            Open("(System Restore)");
            Check("(Restore DiskA from Internal Backup)");
            Next();
            Next();

            Assert.True(File.Exists("/DiskA/MachineData/Machine.dat"));
            // The reverse case: the zip on DiskC holds only DiskA's files.
            Assert.False(File.Exists("/DiskC/OCRes/Logo.bmp"));
        }

        [Fact]
        public void RestoreFile_RestoresTheZipChosenOnTheUsbDisk()
        {
            Directory.CreateDirectory("/USBDISK/backups");
            // For BACKUP_EXTERNAL, DoBackupSysData puts both disk lists into one zip, so the
            // restore below brings back both deleted files.
            Backup(ESelectBackup.BACKUP_EXTERNAL, @"\USBDISK\backups");
            Open("(System Restore)");
            Check("(Restore from External File)");
            Next();
            Choose(@"\USBDISK\backups\C0001234_SB_" + DateName + ".zip");
            Next();
            Next();

            Assert.True(File.Exists("/DiskC/OCRes/Logo.bmp"));
            Assert.True(File.Exists("/DiskA/MachineData/Machine.dat"));
        }

        [Fact]
        public void Restore_WithNothingChecked_ShowsTheReason_AndNextReturnsToTheMenu()
        {
            Open("(System Restore)");
            // SelectRestoreItem then gives MAX_RESTORESELECT. FindBackupFile has no case for it
            // and returns null, which yields DoRestoreSysData's "No backup file found" message.
            UncheckAll();
            Next();
            Next();

            Assert.Contains("No backup file found", Shown);
            Next();
            Assert.Equal(EOperation.MAIN, Form.Operation);
        }
    }
}
