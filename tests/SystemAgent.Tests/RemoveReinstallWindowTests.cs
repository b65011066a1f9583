/*
 * Tests the remove pages, which empty resource folders on DiskC, and the reinstall page, which
 * reinstalls the package that SW_INSTALL kept. The page shows backslash device paths, while the
 * files are checked through rooted paths because the current folder is "/".
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SystemAgent.Tests
{
    public class RemoveReinstallWindowTests : Window
    {
        [Fact]
        public void OcResRemoval_EmptiesTheOcResFolder()
        {
            Open("(Remove OCRes)");
            Assert.Contains(@"\DiskC\OCRes", Shown);
            Next();

            Assert.Contains("OCRES contains will be removed", Shown);
            Assert.Empty(Directory.GetFileSystemEntries("/DiskC/OCRes"));
        }

        [Fact]
        public void PrdMmiResRemoval_OfOneProductsFolder_LeavesTheOtherProduct()
        {
            Open("(Remove PrdMMIRes)");
            // Selecting the list item picks the product folder; the Next after it opens the
            // confirmation showing that folder.
            Page.Controls.OfType<ListBox>().Single().SelectedItem = @"\DiskC\PrdMMIRes\Mill";
            Next();
            Assert.Contains(@"\DiskC\PrdMMIRes\Mill", Shown);
            Next();

            Assert.Contains("PrdMMIRes contains will be removed", Shown);
            Assert.Empty(Directory.GetFileSystemEntries("/DiskC/PrdMMIRes/Mill"));
            // Lathe's file survives, so only the selected product folder was emptied.
            Assert.True(File.Exists("/DiskC/PrdMMIRes/Lathe/Lathe.xml"));
        }

        [Fact]
        public void Reinstall_PutsTheKeptPackageBack_AndBackOnTheFinishPageReturnsToTheConfirmPage()
        {
            // Installs through USB first so a package is kept, then changes the logo so that
            // restored content proves the reinstall ran.
            UsbCommandTests.MakePackage("/USBDISK/SW_2.0.zip", "DiskC/OCRes/Logo.bmp", "package logo");
            Settings.USB_Start(new[] { "SW_INSTALL", "SW_2.0.zip" });
            File.WriteAllText("/DiskC/OCRes/Logo.bmp", "changed");

            Open("(Software Reinstall)");
            Assert.Contains("Version SW_2.0", Shown);
            Next();

            Assert.Contains("Software reinstallation has finished", Shown);
            Assert.Equal("package logo", File.ReadAllText("/DiskC/OCRes/Logo.bmp"));
            Back();
            Assert.Equal(EPageId.CONFIRM, Page.PageId);
            // Two Nexts from the confirm page end with the form closed.
            Next();
            Next();
            Assert.True(Form.IsDisposed);
        }

        [Fact]
        public void Reinstall_WithNoKeptPackage_ShowsTheReason_AndNextReturnsToTheMenu()
        {
            // The controller is laid anew for each test, so no package is kept here.
            Open("(Software Reinstall)");
            Next();

            Assert.Contains("No software package is kept", Shown);
            Next();
            Assert.Equal(EOperation.MAIN, Form.Operation);
        }

        [Fact]
        public void RemoveResDir_OfAMissingFolder_GivesAMessage()
        {
            string msg;
            // A failed removal is reported through the out message.
            SA.RemoveResDir(@"\DiskC\NoSuchRes", out msg);
            Assert.Contains("Remove failed", msg);
        }
    }
}
