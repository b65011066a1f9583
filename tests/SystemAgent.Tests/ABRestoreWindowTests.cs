/*
 * Walks the auto-backup restore operation through the window: open by menu label, check a choice,
 * step with Next, then assert on the shown text, the disk files and the form's state. The last
 * test calls SA directly.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace SystemAgent.Tests
{
    public class ABRestoreWindowTests : Window
    {
        [Fact]
        public void DiskCRestore_ShowsTheNewestBackupAndItsComment_AndBringsADeletedFileBack()
        {
            string msg;
            // An internal backup zips DiskC's files into DiskA's backup folder, where
            // FindBackupFile(RESTORE_DISKC) finds it. Deleting Logo.bmp afterwards shows whether
            // the restore brings it back.
            SA.DoBackupSysData("", "SB_" + DateName + ".zip", "ZZweekly backupZ", ESelectBackup.BACKUP_INTERNAL, out msg);
            File.Delete("/DiskC/OCRes/Logo.bmp");

            Open("(Auto-backup Restore)");
            Check("(Restore DiskC Auto-backup)");
            Next();
            Assert.Contains("SB_" + DateName + ".zip", Shown);
            // Appending "\n" lets the match succeed when the comment is the last thing shown.
            Assert.Contains("Comment): weekly backup\n", Shown + "\n");
            Next();

            Assert.Contains("auto-backup data has finished", Shown);
            Assert.True(File.Exists("/DiskC/OCRes/Logo.bmp"));
            Next();
            Assert.True(Form.IsDisposed);
        }

        [Fact]
        public void ARestoreThatFails_ShowsItsError_AndNextReturnsToTheMenu()
        {
            Directory.CreateDirectory("/DiskA/SB");
            // Unpack writes this entry to \DiskC/OCRes, which is a folder, so File.Create throws
            // and Unpack returns false with its "(Unzip failed)" message.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create("/DiskA/SB/SB_" + DateName + ".zip")))
            {
                // A file entry where DiskC holds a folder: it cannot be unpacked.
                zip.PutNextEntry(new ZipEntry("DiskC/OCRes"));
            }

            Open("(Auto-backup Restore)");
            Check("(Restore DiskC Auto-backup)");
            Next();
            Next();

            Assert.Contains("(Unzip failed)", Shown);
            Next();
            Assert.Equal(EOperation.MAIN, Form.Operation);
        }

        [Fact]
        public void TheReinstallChoice_OpensTheReinstallsConfirmPage()
        {
            Open("(Auto-backup Restore)");
            Check("(Reinstall Software)");
            Next();

            Assert.Equal(EOperation.SOFTWARE_REINSTALL, Form.Operation);
            Assert.Equal(EPageId.CONFIRM, Page.PageId);
            Assert.Contains("confirm reinstall software", Shown);
        }

        [Fact]
        public void ASourceWithNoBackup_HasNoFileToShowOrRestore()
        {
            // Relies on DiskC holding no backup file, so FindBackupFile returns null and
            // GetABFileInfo gives "".
            string path = "", comment = "", err = "";
            SA.GetABFileInfo(ESelectRestore.RESTORE_DISKA, ref path, ref comment);
            Assert.Equal("", path);

            // RunABRestore unpacks path as given. Opening an empty path throws, Unpack catches it,
            // and it returns false with a message.
            Assert.False(SA.RunABRestore(ESelectRestore.RESTORE_DISKA, path, "", ref err));
            Assert.NotEqual("", err);
        }
    }
}
