/*
 * Tests the main menu and two of its operations through the Back and Next buttons: system
 * information showing the serial number, and LCD resolution writing the checked choice to the
 * platform's state file. Each LCD test deletes that file first, so whether it exists afterwards
 * shows whether the platform was asked.
 */
using System.IO;
using Calleno.MMICommon;
using Xunit;

namespace SystemAgent.Tests
{
    public class MainWindowTests : Window
    {
        [Fact]
        public void Info_ShowsTheSerialNumber_AndBackReturnsToTheMenu_WhereExitEndsTheProgram()
        {
            Open("(System Information)");
            Assert.Equal(EOperation.INFO, Form.Operation);
            Assert.Contains("SerialNo : C0001234", Shown);

            Back();
            Assert.Equal(EOperation.MAIN, Form.Operation);

            // Back on the main menu itself closes and disposes the form.
            Back();
            Assert.True(Form.IsDisposed);
        }

        [Fact]
        public void Menu_WithNothingChecked_StaysOnTheMenu()
        {
            Next();
            Assert.Equal(EOperation.MAIN, Form.Operation);
        }

        [Fact]
        public void SetLcd_SetsTheCheckedResolutionForTheNextBoot()
        {
            File.Delete(Platform.LcdStateFile);
            Open("(Set LCD Resolution)");
            Check("800x600");
            Next();

            Assert.Contains("Setting success", Shown);
            Assert.Equal("800x600", File.ReadAllText(Platform.LcdStateFile));
        }

        [Fact]
        public void SetLcd_WithNothingChecked_ReportsNotSupportedWithoutAskingThePlatform()
        {
            File.Delete(Platform.LcdStateFile);
            Open("(Set LCD Resolution)");
            UncheckAll();
            Next();

            Assert.Contains("please update image", Shown);
            Assert.False(File.Exists(Platform.LcdStateFile));
            // On the not-supported page, Next leads back to the menu.
            Next();
            Assert.Equal(EOperation.MAIN, Form.Operation);
        }
    }
}
