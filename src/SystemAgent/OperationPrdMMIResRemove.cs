/*
 * Removes PrdMMIRes resources in three pages: a file dialog picks a path, CONFIRM shows it, and
 * the result appears on FINISH. Choosing the whole \DiskC\PrdMMIRes folder first asks for extra
 * confirmation in a message box. On CONFIRM, SA.RemoveResDir runs and an empty error string counts
 * as success, after which the code waits for file write-back and shows instructions. Next from
 * FINISH and Back from the first page return to main.
 */
using System.Windows.Forms;
using SystemAgent.Page;
using Calleno.MMICommon.Tools;
namespace SystemAgent
{
    public class OperationPrdMMIResRemove : OperationBase
    {        
        private PageFileDialog m_PageFileDialog;
        private PageConfirm m_PageConfirm;
        private PageFinish m_PageFinish;
        
        public OperationPrdMMIResRemove()
        {
            m_Operation = EOperation.PRDMMIRES_REMOVE;
            m_PageFileDialog = (PageFileDialog)PageManager.GetPage(EPageId.FILE_DIALOG);
            m_PageConfirm = (PageConfirm)PageManager.GetPage(EPageId.CONFIRM);
            m_PageFinish = (PageFinish)PageManager.GetPage(EPageId.FINISH);            
            m_FirstPageId = EPageId.FILE_DIALOG;
            m_LastPageId = EPageId.FINISH;
            m_NextOperation = EOperation.MAIN;
        }

        public override void DoNext()
        {
            if (isLastPage())
            {
                fireModeChange(m_NextOperation);
                return;
            }
            switch (m_ActivePageId)
            {
                case EPageId.FILE_DIALOG:                    
                    {
                        // The exact string comparison means only this spelling of the path
                        // triggers the prompt; Cancel returns early and keeps the dialog page
                        // open.
                        if (m_PageFileDialog.FilePath == "\\DiskC\\PrdMMIRes")
                        {
                            DialogResult Result = MessageBox.Show("確定刪除所有準系統(Remove all PrdMMIRes files)?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            if (Result == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                        firePageChange(EPageId.CONFIRM, new object[] { m_PageFileDialog.FilePath });
                        break;
                    }
                case EPageId.CONFIRM:
                    {
                        string szErr = "";
                        // Success is judged only by szErr still being empty after this call.
                        SA.RemoveResDir(m_PageConfirm.FilePath,false, ref szErr);
                        if (szErr.Length != 0)
                        {
                            firePageChange(EPageId.FINISH, new object[] { szErr });
                        }
                        else
                        {
                            Disk.WaitFileWriteBackDisk();
                            // The message says the removal finishes during the next boot, so the
                            // files may still be present when FINISH appears.
                            szErr = "請務必先按\"下一步\"回到SA畫面，再按\"離開\"鍵結束SA程序 進入開機程序，此時準系統檔案才會完整被移除。\r\n" +
                                "(Please press \"NEXT\" return to SA main screen, then press \"EXIT\" return to system booting, and PrdMMIRes contains will be removed during system booting.)";
                            firePageChange(EPageId.FINISH, new object[] { szErr });
                        }
                        break;
                    }
            }
        }

        public override void DoBack()
        {
            if (isFirstPage())
            {
                fireModeChange(m_NextOperation);
                return;
            }
            switch (m_ActivePageId)
            {
                case EPageId.CONFIRM:
                    {
                        // Back from CONFIRM reopens the file dialog with no arguments.
                        firePageChange(EPageId.FILE_DIALOG, null);
                        break;
                    }
                case EPageId.FINISH:
                    {
                        break;
                    }
            }
        }
    }
}
