/*
 * A reinstall flow. A confirm page shows the backup software version. Next on that page runs the
 * reinstall and shows the result text. Next from the finish page exits the application after a
 * successful reinstall, otherwise it returns to the main operation. Back leaves from the confirm
 * page or shows the warning page from the finish page.
 */
using SystemAgent.Page;
using Calleno.MMICommon;
using Calleno.MMICommon.Tools;

namespace SystemAgent
{
    public class OperationReInstall : OperationBase
    {
        PageConfirm m_PageConfirm;
        PageFinish m_PageFinish;
        public OperationReInstall()
        {
            m_Operation = EOperation.SOFTWARE_REINSTALL;
            m_PageConfirm = (PageConfirm)PageManager.GetPage(EPageId.CONFIRM);
            m_PageFinish = (PageFinish)PageManager.GetPage(EPageId.FINISH);
            m_FirstPageId = EPageId.CONFIRM;
            m_LastPageId = EPageId.FINISH;
            m_NextOperation = EOperation.MAIN;
        }

        public override void Enter()
        {
            // Reset on each Enter, so an earlier success cannot make Next on the finish page exit
            // the application.
            m_bProcessSuccess = false;
            string szVer = SA.GetBackupSoftwareVer();
            firePageChange(m_FirstPageId, new string[] { "請按下一步確認重新安裝此軟體版本 : " + szVer + " \n" +
                                                         "Please press next to confirm reinstall software ( Version " + szVer + " )" });
        }

        public override void DoNext()
        {
            switch (m_ActivePageId)
            {
                case EPageId.CONFIRM:
                    ReinstallToFinishPage();
                    return;

                case EPageId.FINISH:
                    // A successful reinstall ends the application instead of returning to the main
                    // operation.
                    if (m_bProcessSuccess)
                    {
                        System.Windows.Forms.Application.Exit();
                        return;                        
                    }
                    fireModeChange(m_NextOperation);
                    return;
            }
        }

        public override void DoBack()
        {
            switch (m_ActivePageId)
            {
                case EPageId.CONFIRM:
                    fireModeChange(m_NextOperation);
                    return;

                case EPageId.FINISH:
                    // Back from the finish page opens the reinstall warning page with empty text.
                    firePageChange(EPageId.REINSTALL_WARNING, new string[] { "" });
                    return;
            }
        }

        void ReinstallToFinishPage()
        {
            string szError = "";
            // Without the confirm page nothing runs, and the page does not change.
            if (m_PageConfirm == null) return;

            // On failure the callee fills szError, and the result page shows that text.
            m_bProcessSuccess = SA.ReInstallSoftware(ref szError);
            if (!m_bProcessSuccess)
            {
                firePageChange(EPageId.RESULT, new string[] { szError });
                return;
            }

            // Before the result is shown, waits until pending file writes have reached the disk.
            Disk.WaitFileWriteBackDisk();
            firePageChange(EPageId.RESULT, new string[] { szError });
        }
    }
}
