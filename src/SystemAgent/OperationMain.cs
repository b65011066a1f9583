/*
 * Runs the single-page main menu: Next hands over to whatever mode PageMain has checked, and Back
 * closes the application.
 */
using System.Windows.Forms;
using SystemAgent.Page;

namespace SystemAgent
{
    /// <summary>
    /// The main menu: Next opens the checked operation, Back ends the program.
    /// </summary>
    public class OperationMain : OperationBase
    {
        private PageMain m_PageMain;

        public OperationMain()
        {
            m_Operation = EOperation.MAIN;
            // The page is looked up once, here, and read again on each Next.
            m_PageMain = (PageMain)PageManager.GetPage(EPageId.MAIN);
            m_FirstPageId = EPageId.MAIN;
            m_LastPageId = EPageId.MAIN;
        }

        public override void DoNext()
        {
            // With nothing checked SelectOperation is NULL, so Next leaves the menu shown.
            if (m_PageMain.SelectOperation != EOperation.NULL)
            {
                fireModeChange(m_PageMain.SelectOperation);
            }
        }

        public override void DoBack()
        {
            Application.Exit();
        }
    }
}
