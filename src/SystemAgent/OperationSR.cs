/*
 * Runs the system restore wizard: choose a restore source, pick an archive in the file dialog when
 * restoring from a file, confirm, then run the restore pre-process. DoNext and DoBack route by the
 * active page id. m_bProcessSuccess links confirm to the last page: after a successful restore,
 * Next on the last page exits the application instead of returning to the main operation.
 */
using System.Windows.Forms;

using Calleno.MMICommon;
using Calleno.MMICommon.BackupRestore;
using Calleno.MMICommon.Tools;

using SystemAgent.Page;

namespace SystemAgent
{
    public class OperationSR : OperationBase
    {
        //Class Members
        PageSR m_PageSR;
        PageFileDialog m_PageFileDialog;
        PageConfirm m_PageConfirm;
        PageFinish m_PageFinish;

        //Initial
        public OperationSR()
        {
            m_Operation = EOperation.SYSTEM_RESTORE;

            m_PageSR = (PageSR)PageManager.GetPage(EPageId.SYSTEM_RESTORE);
            m_PageFileDialog = (PageFileDialog)PageManager.GetPage(EPageId.FILE_DIALOG);
            m_PageConfirm = (PageConfirm)PageManager.GetPage(EPageId.CONFIRM);
            m_PageFinish = (PageFinish)PageManager.GetPage(EPageId.FINISH);

            //Link the pages
            m_FirstPageId = EPageId.SYSTEM_RESTORE;
            m_LastPageId = EPageId.FINISH;
            m_NextOperation = EOperation.MAIN;
        }

        //Overrides
        public override void Enter()
        {
            // Cleared on entry so only a restore done in this run can trigger the exit.
            m_bProcessSuccess = false;
            firePageChange(m_FirstPageId, new object[]{true});
        }

        public override void DoNext()
        {
            if (isLastPage() == true)
            {
                // Set only by ConfirmToFinishPage; a failed or skipped restore returns to the main
                // menu.
                if (m_bProcessSuccess)
                {
                    Application.Exit();
                }
                else
                {
                    fireModeChange(m_NextOperation);
                }
            }
            else
            {
                switch (m_ActivePageId)
                {
                    case EPageId.SYSTEM_RESTORE:
                        SRSelectToNextPage();
                        break;
                    case EPageId.FILE_DIALOG:
                        FileDialogToConfirmPage();
                        break;
                    case EPageId.CONFIRM:
                        ConfirmToFinishPage();
                        break;
                    default:
                        break;
                }
            }
        }

        public override void DoBack()
        {
            if (isFirstPage() == true)
            {
                fireModeChange(m_NextOperation);
            }
            else
            {
                switch (m_ActivePageId)
                {
                    case EPageId.FILE_DIALOG:
                        firePageChange(EPageId.SYSTEM_RESTORE, null);
                        break;
                    case EPageId.CONFIRM:
                        ConfirmToPreviousPage();
                        break;
                    default:
                        break;
                }
            }
        }
        #region Functions
        private void SRSelectToNextPage()
        {
            if(m_PageSR != null)
            {
                #region Restore File
                // Only RESTORE_FILE needs an archive chosen; other choices go straight to confirm
                // with an empty path.
                if(m_PageSR.SelectRestoreItem == ESelectRestore.RESTORE_FILE)
                {
                    firePageChange(EPageId.FILE_DIALOG, null);
                }
                #endregion Restore File
                else
                {
                    firePageChange(EPageId.CONFIRM, new object[] { "" });
                }
            }                        
        }
        private void FileDialogToConfirmPage()
        {         
            if (m_PageFileDialog != null)
            {
                // An empty file name shows a message box and leaves the wizard on the file dialog.
                if (m_PageFileDialog.FileName.Length == 0)
                {
                    MessageBox.Show("沒有檔案被選擇(No file has chosen)");
                    return;
                }

                // Restore passes both path and file name, unlike backup, which passes only a
                // folder.
                firePageChange(EPageId.CONFIRM, new object[] { m_PageFileDialog.FilePath, m_PageFileDialog.FileName });
            }
        }
        private void ConfirmToFinishPage()
        {
            string sMsg = "";
            if (m_PageConfirm != null)
            {
                // The result is kept so the last page knows whether to exit the application.
                m_bProcessSuccess = SA.DoRestoreSysData(m_PageConfirm.FilePath,
                                       m_PageConfirm.FileName,
                                       m_PageSR.SelectRestoreItem,
                                       out sMsg);
                // Either a false result or any message counts as failure. On a false result with
                // no message, the text page appears empty.
                if(!m_bProcessSuccess || sMsg.Length > 0)
                {
                    firePageChange(EPageId.TEXT, new object[] { sMsg });
                    return;
                }

                // Restored data is flushed before the completion notice is shown.
                Disk.WaitFileWriteBackDisk();
                sMsg = "系統還原前置程序完成(The pre-process of restoring  system data has finished.)";
                firePageChange(EPageId.TEXT, new object[] { sMsg });
            }
        }
        private void ConfirmToPreviousPage()
        {
            // Back mirrors the forward route: file restores return to the file dialog, and the
            // others return to the selection page.
            if (m_PageSR.SelectRestoreItem == ESelectRestore.RESTORE_FILE)
            {
                firePageChange(EPageId.FILE_DIALOG, null);
            }
            else
            {
                firePageChange(EPageId.SYSTEM_RESTORE, null);
            }   
        }






        #endregion Functions
    }
}
